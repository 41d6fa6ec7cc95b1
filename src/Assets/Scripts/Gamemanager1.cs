/*
 * Keeps the score and spawns pillars as the run advances. NEWSTICK reports each stick drop through
 * checkperfect and playermoves. On each safe landing, NEWPLAYER calls generatenextcube and
 * incresestickspeed. A second after each spawn, deletepilar destroys the oldest pillar and shifts
 * the previous/current references forward.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gamemanager1 : MonoBehaviour {

	public NEWSTICK newstick;
	public player Player;
	public genratestick Stick;
	public CamerMove cmmove;
	public backgroundimagemove bgmove;
	public Text scoretext,currentscore;
	public Vector3 pos;
	public GameObject nextcube;
	public GameObject cubetogenerate,previous,current,previous1;
	public Sprite[] pilarsprite;

	public bool gamepaused;
	public int socre=50;

	public float coinrand;
	public GameObject cherryprefab;
	public AudioSource perfectsound;
	public static bool isplayermoving = false;
	public int playermoves;
	public GameObject perfecttext;
	void Update()
	{

	
		scoretext.text = socre.ToString ("F0");
		currentscore.text = socre.ToString("F0");
	}
	void Start () {
	
		generatenextcube ();
	
	}
	public void generatenextcube()
	{ 
		// Returns until the first stick drop has raised playermoves, so the call from Start spawns
		// nothing unless playermoves starts above zero.
		if(playermoves<1)
		{
			return;
		}
		pos = nextcube.transform.position;
		// Integer Random.Range excludes the max, so randval is 4, 5 or 6, and a cherry is placed
		// only at 6 with an even score.
		float randval=Random.Range(4,7);
		pos+=nextcube.transform.right*randval;


		if(socre%2==0  && randval>=6.0f)
		{


			Instantiate(cherryprefab,(Vector2)pos-Vector2.right*2,Quaternion.identity);
		}

		nextcube=Instantiate(cubetogenerate,pos,Quaternion.identity)as GameObject;
		nextcube.transform.rotation=Quaternion.Euler(0,0,0);

		Transform perfectpoint=nextcube.transform.FindChild("perfectpoint");
		// Detaching perfectpoint while the width changes keeps it from being stretched; after that
		// it moves with the pillar again.
		perfectpoint.parent=null;
		
		nextcube.transform.localScale=new Vector3(Random.Range(0.5f,2.0f),1,1);
		perfectpoint.parent=nextcube.transform;
		Invoke ("deletepilar", 1);
		perfectsound.gameObject.SetActive (false);
	
	}

	public void deletepilar()
	{
		Destroy (previous);
		if(previous1!=null)
		{
			Destroy (previous1);
		}
		previous = current;
		current = nextcube;
	}
	public void checkperfect(float targetx)
	{
		if(Mathf.Abs(nextcube.transform.position.x-targetx)<0.1f)
		{
			Debug.Log ("perfect");
			perfectsound.gameObject.SetActive (true);
			perfecttext.SetActive(true);
			socre+=2;

		}
	}
	public void incresestickspeed()
	{
		int val=socre/10;
		// Both divisions are integer: score 57 gives val 5, dropingspeed 0.4 and sclaingspeed 7,
		// while score 100 gives 1.4 and 12.
		newstick.dropingspeed = 0.4f+(val/10);
		newstick.sclaingspeed = 2+val;
	}
}
