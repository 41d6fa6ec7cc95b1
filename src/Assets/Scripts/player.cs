using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class player : MonoBehaviour {

	public Gamemanager1 GM;
	public Transform movetarget;
	public Transform raycaster;
	public float speed, fallingspeed;
	private bool isfailed;
	public Text helptext;
	private RaycastHit2D[] hits;
	private Vector3 lastposition;
	public offsetscript ofsetscript;
	// Use this for initialization

	void Awake()
	{
		lastposition = transform.position;
	}
	public Text highestscore;
	public GameObject playpanel,failpanel;
	public Animator anim;
	public bool canflip;
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {

		// if player is failed out of window

		if(isfailed)
		{
			ofsetscript.enabled = false;
			transform.position-=transform.up*fallingspeed*Time.deltaTime;
			return;
		}


		// set y value 

		transform.position=new Vector3(transform.position.x,2.27f,transform.position.z);



		//if score =1 make the help text false

		if(GM.socre>=1)
		{
			Color col = helptext.color;
			col.a = Mathf.Lerp (col.a, 0, Time.deltaTime);
			helptext.color = col;

		}
		// if player is got out of camera
		if(Mathf.Abs(Camera.main.transform.position.x-transform.position.x)>3)
		{
			fail();	
		}


		// if there is nothing below the player
		hits = Physics2D.RaycastAll (raycaster.position, Vector2.up*-5);
		RaycastHit2D hit = Physics2D.Raycast (raycaster.position, Vector2.up*-5);
		if(hit == false)
		{
		
			fail ();
		}

		else if(movetarget)
		{
			if(Input.GetMouseButtonDown(0) && canflip)
			{
				transform.localScale=new Vector3(transform.localScale.x,transform.localScale.y*-1,transform.localScale.z);
						}
			// activate offset scirpt
			ofsetscript.enabled=true;

			// player move towards target

			transform.position= Vector2.MoveTowards(transform.position,movetarget.position,speed*Time.deltaTime);


			//check if the player reaches next pillar requesting the pillar or to fall
			if(movetarget.tag == "stickend" && Vector2.Distance(transform.position, movetarget.position) < 0.01f){
				// Every hit below is checked. A "Pilar" hit advances to its first child and a
				// "Player" hit fails.
				foreach(RaycastHit2D t in hits)
				{

					//if the next pillar select that pillar and generate next pillar


					if(t.transform.tag=="Pilar" )
					{
						movetarget = t.transform.GetChild(0);
						GM.generatenextcube ();
						GM.cmmove.targetx = gameObject.transform.position.x + 2.2f;
						GM.socre++;
						GM.incresestickspeed();
					}

					// else fall
					if(t.transform.tag=="Player" )
					{
						Debug.Log ("inside");
						Invoke("fail",.0f);
					}
				}

			}

			//check if the player has position on next pillar then stop bar and change pillar pos
			//STOP THE STICK
			if(movetarget.tag == "pilarpoint" && Vector2.Distance(transform.position, movetarget.position) < 0.4f){				anim.SetBool("scaling",false);
				ofsetscript.enabled=false;
				StartCoroutine(resetstick(movetarget));
				movetarget=null;

			}

		 	
		}	


	}
		

IEnumerator resetstick(Transform obj)
	{
		yield return new WaitForSeconds (0.5f);
		// The stick goes to the position of the pillar's second child.
		GM.Stick.resetstick (obj.parent.GetChild (1).position);
	}

	/// <summary>
	/// Saves the best score, sends the stick to -180, destroys the player after 2 s and shows the
	/// fail panel.
	/// </summary>
	public void fail()
	{
		if (!PlayerPrefs.HasKey ("best")) {
			PlayerPrefs.SetInt ("best", GM.socre);
				}

		int best = PlayerPrefs.GetInt ("best");
		if (GM.socre > best) {
			PlayerPrefs.SetInt ("best", GM.socre);
				}
		highestscore.text = PlayerPrefs.GetInt ("best").ToString ("F0");

		GM.Stick.rotationangle=(-180);

		Destroy (gameObject, 2);
		isfailed = true;
		playpanel.gameObject.SetActive (false);
		failpanel.gameObject.SetActive (true);
	}


 void OnCollisionEnter2D(Collision2D coll)
	{
		if(coll.transform.tag == "Pilar")
			{
			fail ();
				}
	}


	void OnTriggerEnter2D(Collider2D other) 
	{

		if(other.transform.tag == "stop")
		{
			canflip = false;
		}
	}
	private void OnTriggerExit2D(Collider2D coll)
	{
		if(coll.transform.tag=="stop")
		{
			canflip = true;
		}
	}
}
