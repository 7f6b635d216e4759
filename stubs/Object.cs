// Stand-in for the Unity engine: objects, the scene, components and messages, with only the members
// that the scripts and the start call. Not Unity's code; written from the callers.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {

public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

public class Object {
	string objectName;
	internal bool destroyed;
	static List<Object> pending = new List<Object>();

	public virtual string name { get { return objectName; } set { objectName = value; } }

	static bool Dead(Object o) { return (object)o == null || o.destroyed; }
	public static implicit operator bool(Object o) { return !Dead(o); }
	public static bool operator ==(Object a, Object b) { return Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b); }
	public static bool operator !=(Object a, Object b) { return !(a == b); }
	public override bool Equals(object o) { return o is Object && this == (Object)o; }
	public override int GetHashCode() { return base.GetHashCode(); }

	/// <summary>As in Unity, the object goes at the end of the frame (FlushDestroyed), so it can still be found until then.</summary>
	public static void Destroy(Object obj) {
		if(obj) pending.Add(obj);
	}

	/// <summary>Called by the player at the end of each frame.</summary>
	public static void FlushDestroyed() {
		List<Object> list = pending;
		pending = new List<Object>();
		foreach(Object o in list) {
			// Only GameObjects are removed here. A component passed to Destroy is dropped and
			// stays on its object, unlike Unity, which removes the component.
			if(o is GameObject) ((GameObject)o).Remove();
		}
	}

	/// <summary>Takes the scene out at a scene change; objects kept by DontDestroyOnLoad stay unless all is set.</summary>
	public static void DestroyScene(bool all) {
		foreach(GameObject g in GameObject.InScene()) {
			if(all || !g.transform.root.gameObject.kept) Destroy(g);
		}
		FlushDestroyed();
	}

	public static void DontDestroyOnLoad(Object target) {
		((GameObject)target).transform.root.gameObject.kept = true;
	}

	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
		GameObject source = (GameObject)original;
		GameObject clone = source.Clone(null, position);
		clone.name = source.name + "(Clone)";
		clone.transform.rotation = rotation;
		return clone;
	}

	public static Object[] FindObjectsOfType(Type type) {
		List<Object> found = new List<Object>();
		foreach(GameObject g in GameObject.InScene()) {
			if(type == typeof(GameObject)) found.Add(g);
			else foreach(Component c in g.components) if(type.IsInstanceOfType(c)) found.Add(c);
		}
		return found.ToArray();
	}
}

public class GameObject : Object {
	static List<GameObject> all = new List<GameObject>();
	internal List<Component> components = new List<Component>();
	internal bool asset;
	internal bool kept;
	public string tag = "Untagged";
	public Transform transform;

	public GameObject(string name) {
		this.name = name;
		transform = new Transform();
		transform.gameObject = this;
		components.Add(transform);
		all.Add(this);
	}

	public GameObject gameObject { get { return this; } }
	public Renderer renderer { get { return GetComponent<Renderer>(); } }

	/// <summary>Live objects whose root is not an asset (Resources.Load) make up the scene.</summary>
	internal static List<GameObject> InScene() {
		return all.FindAll(g => !g.transform.root.gameObject.asset);
	}

	public static GameObject Find(string name) {
		// Matches the exact name only, unlike Unity, which also takes a path with slashes; such a
		// path finds nothing here.
		return InScene().Find(g => g.name == name);
	}

	public static GameObject[] FindGameObjectsWithTag(string tag) {
		return InScene().FindAll(g => g.tag == tag).ToArray();
	}

	public bool CompareTag(string tag) { return this.tag == tag; }

	public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
	public Component GetComponent(Type type) { return components.Find(c => type.IsInstanceOfType(c)); }
	public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
	public Component AddComponent(Type type) {
		// No Awake or OnEnable runs on the new component, unlike Unity, which calls them at once.
		Component c = (Component)Activator.CreateInstance(type);
		c.gameObject = this;
		components.Add(c);
		return c;
	}

	internal GameObject Clone(Transform parent, Vector3 position) {
		GameObject g = new GameObject(name);
		g.tag = tag;
		g.transform.position = position;
		g.transform.localScale = transform.localScale;
		g.transform.eulerAngles = transform.eulerAngles;
		g.transform.rotation = transform.rotation;
		foreach(Component c in components) {
			if(c is Transform) continue;
			Component copy = c.Copy();
			copy.gameObject = g;
			g.components.Add(copy);
		}
		foreach(Transform child in transform.children) {
			child.gameObject.Clone(g.transform, position + child.position - transform.position);
		}
		if(parent) g.transform.parent = parent;
		return g;
	}

	internal void Remove() {
		if(destroyed) return;
		foreach(Component c in components) c.destroyed = true;
		destroyed = true;
		all.Remove(this);
		foreach(Transform child in transform.children.ToArray()) child.gameObject.Remove();
		if(transform.parent) transform.parent.children.Remove(transform);
	}

	public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
	public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
	public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

	/// <summary>Calls every method of that name, public or private, on this object's MonoBehaviours.</summary>
	public void SendMessage(string methodName, object value, SendMessageOptions options) {
		bool received = false;
		foreach(Component c in components.ToArray()) {
			if(c is MonoBehaviour && ((MonoBehaviour)c).Call(methodName, value)) received = true;
		}
		if(!received && options == SendMessageOptions.RequireReceiver) {
			Debug.Log("SendMessage " + methodName + " has no receiver!");
		}
	}
}

public class Component : Object {
	public GameObject gameObject;

	public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
	public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
	public Transform transform { get { return gameObject.transform; } }
	public Renderer renderer { get { return GetComponent<Renderer>(); } }
	public Light light { get { return GetComponent<Light>(); } }
	public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	public Camera camera { get { return GetComponent<Camera>(); } }
	public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

	public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }

	internal virtual Component Copy() { return (Component)MemberwiseClone(); }
}

public class Transform : Component {
	Vector3 worldPosition;
	Transform parentTransform;
	internal List<Transform> children = new List<Transform>();
	public Vector3 localScale = new Vector3(1f, 1f, 1f);
	public Vector3 eulerAngles;
	public Quaternion rotation;

	/// <summary>Moving a transform moves its children with it.</summary>
	public Vector3 position {
		get { return worldPosition; }
		set {
			Vector3 delta = value - worldPosition;
			worldPosition = value;
			foreach(Transform child in children) child.position = child.position + delta;
		}
	}

	public Vector3 localPosition {
		// Offsets by the parent's position only, unlike Unity, whose local position also takes in
		// the parent's rotation and scale.
		get { return parentTransform ? worldPosition - parentTransform.position : worldPosition; }
		set { position = parentTransform ? parentTransform.position + value : value; }
	}

	/// <summary>Setting the parent keeps the world position.</summary>
	public Transform parent {
		get { return parentTransform; }
		set {
			if(parentTransform) parentTransform.children.Remove(this);
			parentTransform = value;
			if(value) value.children.Add(this);
		}
	}

	public Transform root { get { return parentTransform ? parentTransform.root : this; } }

	public void Rotate(float x, float y, float z) { eulerAngles = eulerAngles + new Vector3(x, y, z); }

	public Transform FindChild(string name) { return children.Find(c => c.name == name); }
}

public class MonoBehaviour : Component {
	static Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();
	public bool started;

	/// <summary>Calls this script's methods of that name, as SendMessage and the player's frame loop do.</summary>
	public bool Call(string methodName, object value = null) {
		string key = GetType().FullName + "." + methodName;
		MethodInfo[] found;
		if(!methods.TryGetValue(key, out found)) {
			found = Array.FindAll(GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic),
				m => m.Name == methodName && m.GetParameters().Length <= 1);
			methods[key] = found;
		}
		foreach(MethodInfo m in found) {
			try {
				m.Invoke(this, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch(TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
		return found.Length > 0;
	}

	internal override Component Copy() {
		MonoBehaviour copy = (MonoBehaviour)base.Copy();
		copy.started = false;
		return copy;
	}
}

public static class Resources {
	static Dictionary<string, GameObject> assets = new Dictionary<string, GameObject>();

	/// <summary>Missing art: a blank placeholder with a renderer, the same one for each load of a path.</summary>
	public static Object Load(string path) {
		GameObject asset;
		// A missing path never gives null here, unlike Unity: each new path makes a blank asset.
		if(!assets.TryGetValue(path, out asset)) {
			asset = new GameObject(path);
			asset.asset = true;
			asset.AddComponent<Renderer>();
			assets[path] = asset;
		}
		return asset;
	}

	/// <summary>
	/// Does nothing, unlike Unity, which frees the assets that nothing refers to.
	/// </summary>
	public static void UnloadUnusedAssets() {
	}
}

}
