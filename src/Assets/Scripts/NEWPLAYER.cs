/*
 * Walks the player object to the point NEWSTICK computes after each drop and decides the outcome
 * on arrival. A landing on a pillar resets the stick, asks Gamemanager1 for the next pillar, moves
 * the camera target and adds a point. Arriving off a pillar, leaving the screen or colliding with
 * a pillar calls failfunction, which saves the best score and cherries and shows the fail panel.
 * Tapping while walking flips the player upside down unless a stop trigger blocks it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class NEWPLAYER : MonoBehaviour {

	public Gamemanager1 GM;
	public float targetx,movespeed=10.0f,fallingspeed=15;
	public bool havetarget, onpilar;
	public bool isfaling;
	public bool sound1=true;
	public offsetscript ofsetscript;
	public Text cherrytext;
	public int cherrycount; 
	public Animator anim;
	/// <summary>
	/// Static, so it keeps counting Start calls across scene reloads.
	/// </summary>
	public static int countingNow=0;
	public AudioSource fallsound,reachnextpilarsound,flipup,flipdown;
	public bool sound2;
	public bool checksound;
	public Animator cameraani;
	public NEWSTICK stickrefrence;

	public AudioClip reachedsound,falling,cherry,flipupsound;
	private AudioSource audio;
	private bool isadshow;
	public Text helptext;
	// Use this for initialization
	public Text highestscore;
	public GameObject playpanel,failpanel;
	public bool canflip;
	void Start () {

		isadshow = false;
		targetx = transform.position.x;
		// GetInt returns 0 when no cherry count has been saved yet.
		cherrycount= PlayerPrefs.GetInt("cherry");
		audio=GetComponent<AudioSource>();
		countingNow++;
	}

	// Update is called once per frame
	void Update () {
		cherrytext.text = cherrycount.ToString("F0");
		// if player is falling
		if(isfaling)
		{
		
			// Once falling, no walking, flipping or arrival checks run.
			transform.position-=transform.up*fallingspeed*Time.deltaTime;
			return;
		}

		//check if player has destination
		if(havetarget)
		{
			//check if player is fliping or not
			if(Input.GetMouseButtonDown(0) && canflip)
			{
				transform.localScale=new Vector3(transform.localScale.x,transform.localScale.y*-1,transform.localScale.z);
				audio.PlayOneShot(flipupsound,0.7f);
			}

			// enable offset script
			ofsetscript.enabled=true;
			if(helptext!=null)
			{
			helptext.GetComponent<fadeoutscript>().enabled=true;
			}
			//move towards target

			transform.position=Vector2.MoveTowards(transform.position,new Vector2(targetx,transform.position.y),movespeed*Time.deltaTime);

			//check if player has reach destination
			if(Mathf.Abs(transform.position.x-targetx)<0.05f)
			{
				if (onpilar)
				{
					anim.SetBool("scaling",false);
					ofsetscript.enabled=false;
					// The argument is read now, before generatenextcube replaces nextcube, so the
					// stick is placed at the pillar just reached.
					StartCoroutine(resetstick(GM.nextcube));
					GM.generatenextcube ();
					GM.cmmove.targetx = gameObject.transform.position.x + 2.2f;
					GM.socre++;
					GM.incresestickspeed();

					havetarget=false;

					audio.PlayOneShot(reachedsound,0.7f);

				}

				else
				{
					failfunction();
				}
			}

			// A viewport x above 1.2 means the player is well past the right screen edge.
			if(Camera.main.WorldToViewportPoint(transform.position).x>1.2f)
			{
				failfunction();
			}
		}

	}
	public void failfunction()
	{
		// isadshow limits the interstitial to one per player instance, even if several fail paths
		// fire.
		if(!isadshow)
		{
			AdsManager.Instance.ShowInterstitial();
			isadshow=true;
		}
		ofsetscript.enabled = false;

		// With no saved best, the current score is stored first so the comparison below has a
		// value to read.
		if (!PlayerPrefs.HasKey ("best")) {
			PlayerPrefs.SetInt ("best", GM.socre);
				}
		PlayerPrefs.SetInt ("cherry", cherrycount);
		cherrycount = PlayerPrefs.GetInt ("cherry");

		int best = PlayerPrefs.GetInt ("best");
		if (GM.socre > best) {
			PlayerPrefs.SetInt ("best", GM.socre);
		}

	
		
		Destroy (this.gameObject, 2);
		// NEWSTICK slerps toward rotationangle while large is false, so the stick swings on to
		// hang straight down.
		GM.newstick.rotationangle=(-180);
		isfaling=true;
		playpanel.gameObject.SetActive(false);
		failpanel.gameObject.SetActive(true);
		cameraani.enabled = true;
		highestscore.text = PlayerPrefs.GetInt ("best").ToString ("F0");

		if(countingNow!=1 && countingNow %3 ==0)
		{
		}

	}

	IEnumerator resetstick(GameObject obj)
	{
		yield return new WaitForSeconds (0.5f);

		GM.newstick.resetstick (obj);
	}


	void OnCollisionEnter2D(Collision2D coll)
	{
		if(coll.transform.tag=="Pilar")
		{
			failfunction();
		}
	}


	

	void OnTriggerEnter2D(Collider2D other) 
	{
		if(other.gameObject.tag == "coin")
		{
			Debug.Log ("collision");
			cherrycount+=1;
			FindObjectOfType<destroycoin>().destroy();
		}
		if(other.transform.tag == "stop")
		{
			canflip=false;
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
