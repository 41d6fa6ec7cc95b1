/*
 * Grows the stick while the mouse button is held, then tips it over after release and hands the
 * result to NEWPLAYER and Gamemanager1. targetx follows the right edge of the sprite every frame,
 * which is the tip once the stick lies flat. NEWPLAYER calls resetstick after a landing to ready
 * the stick at the new pillar's edge for the next press.
 */
using UnityEngine;
using System.Collections;

public class NEWSTICK : MonoBehaviour {

	public Gamemanager1 GM;
	public NEWPLAYER player;
	public float targetx;
	public float rotationangle=-90,sclaingspeed=2,dropingspeed=10;
	public bool large = true;
	public Animator anim;
	public AudioSource stickstand,stickfall;
	public AudioClip flstick;
	private AudioSource audio;
	public bool soundtest;
	// Use this for initialization
	void Start () {
		audio = GetComponent<AudioSource> ();
	
	}
	
	// Update is called once per frame
	void Update () {


		targetx = gameObject.GetComponent<SpriteRenderer>().bounds.max.x ;

		// while pressing the button stick will lengthened
		if(Input.GetMouseButton(0) && large)
		{

	soundtest=false;
			stickstand.gameObject.SetActive(true);
			// Height grows by sclaingspeed per second: at 2, a one-second hold adds 2 to the y
			// scale.
			transform.localScale=new Vector3(transform.localScale.x,transform.localScale.y+Time.deltaTime*sclaingspeed,transform.localScale.z);
			anim.SetBool("scaling",true);

		}

		// if button release stick fall
		if(Input.GetMouseButtonUp(0) && large)
		{
			//If max possible length of the stick run out of button
			anim.SetTrigger("kick");
			StartCoroutine(changepressedstate());

		}



		// stick fall down
		if(large==false)
		{

			if(soundtest == false)
			{
				StartCoroutine(soundfallwait());
				soundtest = true;
			}
			
			// Slerp clamps t to 0..1, so a dropingspeed of 0.4 covers 40% of the remaining turn
			// each frame, and 1 or more snaps at once.
			transform.localRotation=Quaternion.Slerp(transform.rotation,Quaternion.Euler(new Vector3(0,0,rotationangle)),dropingspeed);
		}
	
	}

	IEnumerator soundfallwait()
	{
		yield return new WaitForSeconds (0.1f);
		audio.PlayOneShot(flstick,1);
	}
	
	IEnumerator changepressedstate()
	{
		yield return new WaitForSeconds (0.2f);
		stickstand.gameObject.SetActive(false);
		large=false;
		yield return new WaitForSeconds(0.6f);
		GM.checkperfect (targetx);
		player.targetx = gettargetx ();
		GM.playermoves ++;
	}
	public float gettargetx()
	{
		player.havetarget = true;
		GameObject pilar=FindObjectOfType<Gamemanager1> ().nextcube;
		Bounds pilarbound = pilar.GetComponent <SpriteRenderer>().bounds;
		// The tip must lie strictly inside the pillar: with bounds 5..6 and tip 5.5 the target is
		// 5.6, while tip 4.8 gives 5.0 and onpilar false.
		if (targetx > pilarbound.min.x)
		{
			if (targetx < pilarbound.max.x)
			{
				player.onpilar = true;
				return pilarbound.max.x-0.4f;
			}
		}
		player.onpilar = false;
		return targetx + 0.2f;
	}
	public void resetstick(GameObject obj)
	{
		large=true;
		transform.rotation= Quaternion.Euler(Vector3.zero);
		transform.localScale=new Vector3(0.03f,0,1);
		float val =obj.GetComponent<SpriteRenderer>().bounds.max.x-0.1f;
		transform.position = new Vector3(val,transform.position.y,4);

	}
}
