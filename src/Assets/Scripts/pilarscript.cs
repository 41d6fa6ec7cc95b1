using UnityEngine;

public class pilarscript : MonoBehaviour {

	// Use this for initialization
	public Vector3 initialpos;
	void Start () {
		// Shifts the pillar 2 units left and takes y from the inspector value. Update then holds
		// it there, moving at most 0.1 units per frame.
		initialpos= new Vector3(transform.position.x-2,initialpos.y,transform.position.z);
		transform.position=initialpos;

	}
	
	// Update is called once per frame
	void Update () {
		transform.position=Vector3.MoveTowards(transform.position,initialpos,0.1f);
	
	}
}
