using UnityEngine;

public class CamerMove : MonoBehaviour {

	public float targetx;

	// Update is called once per frame
	void Update () {
		transform.position=Vector3.MoveTowards(transform.position,new Vector3(targetx,transform.position.y,transform.position.z),10*Time.deltaTime);
	}
}
