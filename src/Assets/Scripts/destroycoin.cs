/*
 * Lets other scripts remove the GameObject this component sits on.
 */
using UnityEngine;

public class destroycoin : MonoBehaviour {

	public void destroy()
	{
		Destroy (gameObject);
	}
}
