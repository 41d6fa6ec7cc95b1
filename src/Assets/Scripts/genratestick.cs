using UnityEngine;
using System.Collections;

public class genratestick : MonoBehaviour {

	public Gamemanager1 GM;
	public GameObject newplayer;
	public bool large = true;
	public float rotationangle = -90, sclaingspeed = 2, dropingspeed = 10;
	public Animator anim;
	public void resetstick(Vector2 pos)
	{
		
		large=true;
		transform.rotation= Quaternion.Euler(Vector3.zero);
		transform.localScale=new Vector3(0.03f,0,1);
		// Position is set first, then z is forced to 4 so the stick stays at that depth.
		transform.position = pos;
		transform.position=new Vector3(transform.position.x,transform.position.y,4);
		
	}

	// Update is called once per frame
	void Update () {
	
		// while pressing the button stick will lengthened
		if(Input.GetMouseButton(0) && large)
		{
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
			// Unlike NEWSTICK, this fall is time-scaled at a fraction of deltaTime*dropingspeed
			// per frame.
			transform.localRotation=Quaternion.Slerp(transform.rotation,Quaternion.Euler(new Vector3(0,0,rotationangle)),Time.deltaTime*dropingspeed);
		}
	
		
	}
	
	IEnumerator changepressedstate()
	{
		yield return new WaitForSeconds (0.2f);
		large=false;
		yield return new WaitForSeconds(0.6f);
		// Uses the NEWSTICK on this same object to pick the target, so that component must be
		// present.
		newplayer.GetComponent<NEWPLAYER> ().targetx = GetComponent<NEWSTICK> ().gettargetx ();
		// Without a Gamemanager1 the player still gets a target, but movetarget and the move count
		// are left unchanged.
		if(FindObjectOfType<Gamemanager1>()!=null)
		{
		FindObjectOfType<Gamemanager1>().Player.movetarget = transform.GetChild(0);
			FindObjectOfType<Gamemanager1>().playermoves++;
		}

	}


}
