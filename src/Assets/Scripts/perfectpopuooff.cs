/*
 * Switches its own GameObject off whenever another caller invokes disable.
 */
using UnityEngine;

public class perfectpopuooff : MonoBehaviour {

	public void disable()
	{
		gameObject.SetActive(false);
	}
}
