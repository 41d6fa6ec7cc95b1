/*
 * Runs the main menu: it shows a top banner on start, opens the exit panel on Escape or quit,
 * toggles menu sound and loads the play scene. isadshow allows one interstitial or alternate ad
 * per menu instance, counted across all buttons together.
 */
using UnityEngine;
using UnityEngine.UI;

public class mainpanelscritp : MonoBehaviour {

	public GameObject mainpanel,exitpanel,soundobj;
	public Sprite soundon,soundoff;
	public Image soundbtn;
	private bool isadshow;

	public bool sound = true;
	// Use this for initialization
	public static bool isadremovedp= true;
	
	void Start () {
		isadshow = false;
		AdsManager.Instance.ShowBannerAtTop ();
	
	}
	
	// Update is called once per frame
	void Update () {
		// GetKey is true every frame the key is held, but the isadshow check keeps the ad to a
		// single call.
		if (Input.GetKey (KeyCode.Escape)) 
		{
			mainpanel.gameObject.SetActive(false);
			soundobj.gameObject.SetActive(false);
			exitpanel.gameObject.SetActive(true);
			if(!isadshow)
			{
				AdsManager.Instance.ShowInterstitial();
				isadshow = true;
			}
		}
	}


	public void playbuttonclick()
	{
		// Only sets the flag; no ad is shown on this path.
		if(!isadshow)
		{
			isadshow = true;
		}
		AdsManager.Instance.HideBanner ();
		Application.LoadLevel ("play");
	}
	public void soundbutton()
	{
		sound = !sound;
		if (sound) {
			soundbtn.sprite = soundon;
			// Volume 0 mutes soundobj's source without stopping it.
			soundobj.GetComponent<AudioSource> ().volume = 1;
				}
		if (!sound) {
			soundbtn.sprite =soundoff;
			soundobj.GetComponent<AudioSource> ().volume = 0;
				}
	}

	public void quit()
	{
		mainpanel.gameObject.SetActive (false);
		soundobj.gameObject.SetActive (false);
		exitpanel.gameObject.SetActive (true);
		if(!isadshow)
		{
			AdsManager.Instance.ShowInterstitial();
			isadshow = true;
		}
		
	}

	public void yesbuttonclick()
	{
		if(!isadshow)
		{
			AdsManager.Instance.ShowInterstitial();
			isadshow = true;
		}
		Debug.Log ("click");
		Application.Quit ();
	}
	public void nobuttonclick()
	{
		if(!isadshow)
		{
			// The No path calls a different AdsManager method from the other buttons.
			AdsManager.Instance.ShowHeyzappadd();
			isadshow = true;
		}
		exitpanel.gameObject.SetActive (false);
		mainpanel.gameObject.SetActive (true);
		soundobj.gameObject.SetActive (true);


		
	}

	public void sharebuttonclick()
	{
		Application.OpenURL ("itms://itunes.apple.com/us/developer/sample-developer/id000000000");
	}
}
