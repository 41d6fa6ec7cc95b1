/*
 * Waits three seconds after start, then loads the mainmenu scene.
 */
using UnityEngine;

public class splashscript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke ("nextlevelload", 3);
	
	}
	
	void nextlevelload () {
		Application.LoadLevel("mainmenu");
	}
	void Update () {
	
	}
}
