using UnityEngine;
using UnityEngine.UI;

public class fadeoutscript : MonoBehaviour {

	public float fadingspeed = 5.0f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		Color col = GetComponent<Text> ().color;
		// Each frame removes deltaTime*fadingspeed of the remaining alpha. The object is destroyed
		// once alpha falls to 0.05.
		float a = Mathf.Lerp(col.a, 0, Time.deltaTime * fadingspeed);
		col.a =a;
		GetComponent<Text> ().color = col;
		
		if (col.a <=0.05f)
		{
			Destroy(gameObject);
		}
	}
}
