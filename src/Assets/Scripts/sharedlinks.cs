using UnityEngine;

public class sharedlinks : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Button hook with an empty body, so pressing it does nothing.
	/// </summary>
	public void sharelinksnow()
	{}
}
