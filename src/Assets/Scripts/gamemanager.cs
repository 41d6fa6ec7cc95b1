/*
 * Moves the player toward a target object each frame. On arrival it either chains to the next
 * pillar's first child or settles the current pillar. pos is static, advancing by 1 per spawn and
 * 0.1 per settle, and Start resets it to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class gamemanager : MonoBehaviour {

	public GameObject target;
	public GameObject nextcube,cubetogenerate,bar,previousbar,coingenrate,coin,player;
	public float speed;
	public string[] pointname = new string[] { "saddar", "mareer chowk", "Liaquat Bagh", "committe chowk", "waris khan", "chandani chowk", "Rehmanabad", "6th road", "shamsabad", "faizabad", "islamabad" };
	public static float pos;
	public int score;
	public Text playerscore,playerpoint;
	public int point;
	public AudioSource standsound,fallsound;
	public bool flag;
	
	void Start () {
	
		pos = 0;
		point = 1;
		generatenextcube ();

	}
	public void generatenextcube()
	{
		
		// The first call places the pillar at x 4, since Start has just set pos to 0.
		nextcube=Instantiate(cubetogenerate,new Vector3(pos+4f,0,0),Quaternion.identity)as GameObject;
		nextcube.transform.rotation=Quaternion.Euler(0,0,0);
		pos=pos+1;

	}
	
	void Update () {
	
		if(target!=null)
		{
			player.transform.position=Vector3.MoveTowards(player.transform.position,target.transform.position,speed*Time.deltaTime);

			// check if it reach the next pillar position
			if(Vector3.Distance(player.transform.position,target.transform.position)<0.0005f)
			{

				// if pillar position is correct
				if(target.name=="movetarget")
				{
					// Reaching movetarget retargets to the first child of nextcube; any other
					// target name ends the move in the branch below.
					target=nextcube.transform.GetChild(0).gameObject;

					}
				else
				{
					// if player falls down

					if(previousbar!=null)
					{

					}
					// set default position of the next bar
					float value=Random.Range(0.1f,0.15f);
					pos=pos+0.1f;
					float minval=Random.Range(0.2f,1.2f);
					nextcube.transform.localScale=new Vector3(1,1,minval);
					nextcube.transform.rotation=Quaternion.Euler(0,90,0);
					point=point+1;
					// Clearing target stops movement until something assigns a new one.
					target=null;
					score++;
					float randomt=Random.Range(0.05f,0.08f);
				}
			}
		}
		
	}
}
