// Stand-in for Unity's built-in components and assets (Unity is not here): sprites and renderers, materials, the
// orthographic camera, audio without a sound device, an Animator that only plays out the clip the scene gives it,
// 2D box colliders and raycasts, and the UI Text and Image. Only what the game's scripts and example/ call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

public class Sprite : Object {
	public Vector2 size, pivot;   // in world units; pivot from 0,0 (bottom left) to 1,1
}

public class Material : Object {
	public Vector2 offset;
	public void SetTextureOffset(string property, Vector2 value) { offset = value; }
}

public class Renderer : Component {
	public Material material;
}

public class MeshRenderer : Renderer { }

public class SpriteRenderer : Renderer {
	public Sprite sprite;
	// the sprite's corners through the object's position, rotation and scale
	public Bounds bounds {
		get {
			var t = transform;
			Vector3 s = t.lossyScale, min = new Vector3(float.MaxValue, float.MaxValue, 0), max = new Vector3(float.MinValue, float.MinValue, 0);
			foreach (var (u, v) in new[] { (0, 0), (0, 1), (1, 0), (1, 1) }) {
				var c = t.position + t.rotation * new Vector3((u - sprite.pivot.x) * sprite.size.x * s.x, (v - sprite.pivot.y) * sprite.size.y * s.y, 0);
				min = new Vector3(System.Math.Min(min.x, c.x), System.Math.Min(min.y, c.y), c.z);
				max = new Vector3(System.Math.Max(max.x, c.x), System.Math.Max(max.y, c.y), c.z);
			}
			return new Bounds { min = min, max = max };
		}
	}
}

public class Camera : Behaviour {
	public float orthographicSize = 5, aspect = 1;
	public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera");
	public Vector3 WorldToViewportPoint(Vector3 p) {
		var c = transform.position;
		return new Vector3((p.x - c.x) / (2 * orthographicSize * aspect) + 0.5f, (p.y - c.y) / (2 * orthographicSize) + 0.5f, p.z - c.z);
	}
}

public class AudioClip : Object { }

public class AudioSource : Behaviour {
	public float volume = 1;
	public void Play() { }
	public void PlayOneShot(AudioClip clip, float volumeScale) { }
}

// No animation: parameters are taken and dropped; a clip given by the scene sends its end event to the object's scripts.
public class Animator : Behaviour {
	public float length;
	public string endevent;
	float played;
	public void SetBool(string name, bool value) { }
	public void SetTrigger(string name) { }
	void Update() {
		if (endevent == null || (played += Time.deltaTime) < length) return;
		played = 0;
		Engine.Send(gameObject, endevent);
	}
}

// The box is the object's sprite bounds.
public class Collider2D : Behaviour {
	public bool isTrigger;
	internal Bounds box => GetComponent<SpriteRenderer>().bounds;
}

public class Collision2D {
	public Transform transform;
}

public struct RaycastHit2D {
	public Transform transform;
	public static implicit operator bool(RaycastHit2D hit) => hit.transform != null;
}

public static class Physics2D {
	public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => RaycastAll(origin, direction).FirstOrDefault();
	// hits on the collider boxes along the ray, nearest first
	public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction) {
		var hits = new List<(float, Collider2D)>();
		foreach (var c in Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled)) {
			var b = c.box;
			float near = 0, far = float.MaxValue;
			bool Slab(float o, float d, float lo, float hi) {
				if (d == 0) return o >= lo && o <= hi;
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				near = System.Math.Max(near, System.Math.Min(t1, t2));
				far = System.Math.Min(far, System.Math.Max(t1, t2));
				return near <= far;
			}
			if (Slab(origin.x, direction.x, b.min.x, b.max.x) && Slab(origin.y, direction.y, b.min.y, b.max.y)) hits.Add((near, c));
		}
		return hits.OrderBy(h => h.Item1).Select(h => new RaycastHit2D { transform = h.Item2.transform }).ToArray();
	}
}
}

namespace UnityEngine.UI {

public class Text : Component {
	public string text = "";
	public Color color = new Color(1, 1, 1, 1);
}

public class Image : Component {
	public Sprite sprite;
}
}
