using UnityEngine;
using UnityEngine.UI;

public class MAINBGRANDOM : MonoBehaviour {

	public Image[] bgs;
	public Sprite[] bgsprites,forgroundsprite;
		
	// Use this for initialization
	void Start () {
		// One index picks both sprites, so forgroundsprite must be at least as long as bgsprites.
		int rand = Random.Range (0, bgsprites.Length);
		bgs[0].sprite = bgsprites[rand];
		bgs[1].sprite = forgroundsprite[rand];
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
