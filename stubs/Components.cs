// Stand-in for the Unity engine: the components that the scripts use, the orthographic camera and
// a raycast for an orthographic view from above. Nothing is drawn. Not Unity's code; written from
// the callers.
namespace UnityEngine {

public class Material {
	public Color color = new Color(1f, 1f, 1f, 1f);
	public Vector2 mainTextureOffset;
	public Vector2 mainTextureScale = new Vector2(1f, 1f);

	public Material() {
	}
	public Material(Material source) {
		color = source.color;
		mainTextureOffset = source.mainTextureOffset;
		mainTextureScale = source.mainTextureScale;
	}

	public void SetTextureOffset(string propertyName, Vector2 offset) { mainTextureOffset = offset; }
	public Vector2 GetTextureOffset(string propertyName) { return mainTextureOffset; }
	public void SetTextureScale(string propertyName, Vector2 scale) { mainTextureScale = scale; }
}

public class Renderer : Component {
	public bool enabled = true;
	public Material material = new Material();

	/// <summary>Each copy gets a material of its own, as renderer.material gives in Unity.</summary>
	internal override Component Copy() {
		Renderer copy = (Renderer)base.Copy();
		copy.material = new Material(material);
		return copy;
	}
}

public class Light : Component {
	public float intensity = 1f;
}

public class ParticleEmitter : Component {
	public bool emit;
}

public class AudioClip : Object {
}

public class AudioSource : Component {
	public void PlayOneShot(AudioClip clip) { Debug.Log("Sound " + clip.name); }
}

public class TextMesh : Component {
	public string text = string.Empty;
	public TextAlignment alignment;
}

public class Collider : Component {
}

public struct Ray {
	public Vector3 origin;
	public Vector3 direction;
}

public struct RaycastHit {
	public Collider collider;
	public Vector3 point;
}

/// <summary>Looks straight down: screen x is world x, screen y is world z; the visible height is 2 x orthographicSize.</summary>
public class Camera : Component {
	public float orthographicSize = 5f;

	public static Camera main {
		get {
			GameObject[] cameras = GameObject.FindGameObjectsWithTag("MainCamera");
			return cameras.Length > 0 ? cameras[0].GetComponent<Camera>() : null;
		}
	}
	public static Camera mainCamera { get { return main; } }

	public Ray ScreenPointToRay(Vector3 point) {
		float unit = 2f * orthographicSize / Screen.height;
		Ray ray = new Ray();
		ray.origin = transform.position + new Vector3((point.x - Screen.width / 2f) * unit, 0f, (point.y - Screen.height / 2f) * unit);
		ray.direction = new Vector3(0f, -1f, 0f);
		return ray;
	}

	/// <summary>For the player: the screen point over a world position.</summary>
	public Vector3 WorldToScreenPoint(Vector3 position) {
		float unit = 2f * orthographicSize / Screen.height;
		Vector3 d = position - transform.position;
		return new Vector3(d.x / unit + Screen.width / 2f, d.z / unit + Screen.height / 2f, 0f);
	}
}

public static class Physics {
	/// <summary>The ray hits the highest collider whose x/z footprint (position plus or minus half its scale) holds it.</summary>
	public static bool Raycast(Ray ray, out RaycastHit hit, float distance) {
		hit = new RaycastHit();
		foreach(Collider c in Object.FindObjectsOfType(typeof(Collider))) {
			Vector3 p = c.transform.position;
			Vector3 s = c.transform.localScale;
			if(Mathf.Abs(ray.origin.x - p.x) <= s.x / 2f && Mathf.Abs(ray.origin.z - p.z) <= s.z / 2f && (!hit.collider || p.y > hit.point.y)) {
				hit.collider = c;
				hit.point = new Vector3(ray.origin.x, p.y, ray.origin.z);
			}
		}
		return hit.collider;
	}
}

}
