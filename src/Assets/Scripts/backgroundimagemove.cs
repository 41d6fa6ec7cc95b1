/*
 * Picks one random index at start, shows that background sprite and gives offsetscript the same
 * index for a matching foreground.
 */
using UnityEngine;
using UnityEngine.UI;

public class backgroundimagemove : MonoBehaviour {

	// Use this for initialization
	public static int rand;
	public Image background;
	public Sprite[] backgroundarray;
	public offsetscript ofscr;
	void Start()
	{
		rand = Random.Range(0, backgroundarray.Length);
		ofscr.setforground(rand);
		background.sprite = backgroundarray[rand];
	}

}
