/*
 * Handles the in-game Escape pause panel, restarting, returning to the menu and quitting.
 */
using UnityEngine;

public class playpanel : MonoBehaviour {

	public GameObject mainpanel,exitpanel;
	public NEWSTICK stickscript;
	public bool checkexit;
	private bool isadshow;



	// Use this for initialization
	void Start () {

		isadshow = false;
	}
	
	// Update is called once per frame
	void Update () {
	
		// Requiring mainpanel to be active keeps a held Escape from pausing again while the exit
		// panel is open.
		if(Input.GetKey(KeyCode.Escape) && mainpanel.activeInHierarchy)
		{
			stickscript.enabled = false;
			mainpanel.gameObject.SetActive (false);
			exitpanel.gameObject.SetActive (true);
			FindObjectOfType<Gamemanager1>().gamepaused = true;
			// A timeScale of 0 halts deltaTime motion and WaitForSeconds coroutines until
			// nobuttonclick sets it back to 1.
			Time.timeScale = 0;}
	}
	public void restartbutton()
	{
	Application.LoadLevel(Application.loadedLevel);

	}
	public void mainmenubutton()
	{
		// The ad call below still runs, since this method keeps executing after LoadLevel.
		Application.LoadLevel ("mainmenu");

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
			AdsManager.Instance.ShowHeyzappadd();
			isadshow = true;
		}
		FindObjectOfType<Gamemanager1>()	.gamepaused = false;
		Time.timeScale = 1;
		stickscript.enabled = true;
		exitpanel.gameObject.SetActive (false);
		mainpanel.gameObject.SetActive (true);
		// Re-arms the stick so it can grow on the next press after resuming.
		FindObjectOfType<Gamemanager1>().newstick.large=true;
	}

	
}
