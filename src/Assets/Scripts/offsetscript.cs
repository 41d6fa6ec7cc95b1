/*
 * Scrolls a mesh material's main texture sideways while enabled. setforground chooses the material
 * by index and leaves the script disabled until NEWPLAYER enables it.
 */
using UnityEngine;

public class offsetscript : MonoBehaviour {

	// Use this for initialization
	public Renderer rend;
	public float offset = 0;
	public int rand;
	public Material[] materialarray;
	public float scrollSpeed = 0.01f;
	public void setforground(int val)
	{
		rend = GetComponent<MeshRenderer>();
		rend.material = materialarray[val];
		this.enabled = false;
	}
	void Update() {
		offset += Time.deltaTime * scrollSpeed;
		rend.material.SetTextureOffset("_MainTex",new Vector2(offset,0));
	}
}
