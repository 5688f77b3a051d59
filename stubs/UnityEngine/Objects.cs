// A stand-in for the Unity engine: the object tree, its components and transforms.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;
		// At the end of the frame, with all children.
		public static void Destroy(GameObject obj) {
			Application.Later("Destroy " + obj.name, () => {
				obj.transform.parent = null;
				Application.objects.RemoveAll(o => o.Under(obj));
			});
		}
		/// <summary>
		/// Casts to GameObject, so a component argument throws here, where Unity clones that
		/// component's object. Fields are copied as they stand: references into the original's tree
		/// are not remapped to the copy as Unity does, and a copied script keeps the original's
		/// started flag.
		/// </summary>
		public static Object Instantiate(Object original) {
			Application.log("Instantiate " + original.name);
			GameObject copy = Copy((GameObject)original, null);
			copy.name += "(Clone)";
			return copy;
		}
		static GameObject Copy(GameObject original, Transform parent) {
			GameObject copy = new GameObject(original.name) { tag = original.tag, layer = original.layer, scene = original.scene };
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			foreach (Component c in original.components) {
				copy.components.Add(c.CopyTo(copy));
			}
			foreach (Transform child in original.transform) {
				Copy(child.gameObject, copy.transform);
			}
			return copy;
		}
		public static void DontDestroyOnLoad(GameObject obj) { obj.keep = true; }
	}

	public class GameObject : Object {
		public Transform transform;
		public string tag = "Untagged";
		public int layer;
		public string scene = Application.building;
		internal bool keep;
		internal List<Component> components = new List<Component>();
		// A new object is in the loaded scene.
		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Application.objects.Add(this);
		}
		/// <summary>
		/// Unity calls a new script's Awake at once; this stub never calls Awake.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
		public Component GetComponent(string type) { return components.Find(c => c.GetType().Name == type); }
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public static GameObject Find(string name) { return Application.objects.Find(o => o.name == name); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Application.objects.FindAll(o => o.tag == tag).ToArray(); }
		internal bool Under(GameObject ancestor) {
			for (Transform t = transform; t != null; t = t.parent) {
				if (t.gameObject == ancestor) return true;
			}
			return false;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		internal Component CopyTo(GameObject obj) {
			Component c = (Component)MemberwiseClone();
			c.gameObject = obj;
			return c;
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;
	}

	// World values come from the parent chain.
	public class Transform : Component {
		Transform parentTransform;
		List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		// Keeps the world position and rotation.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation.Times(localPosition); }
			set { localPosition = parent == null ? value : parent.rotation.inverse.Times(value - parent.position); }
		}
		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation.Times(localRotation); }
			set { localRotation = parent == null ? value : parent.rotation.inverse.Times(value); }
		}
		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}
		public Vector3 localEulerAngles { set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation.Times(new Vector3(0, 0, 1)); } }
		public Transform Find(string name) { return children.Find(c => c.gameObject.name == name); }
		public List<Transform>.Enumerator GetEnumerator() { return children.GetEnumerator(); }
		public void Translate(float x, float y, float z) { position += rotation.Times(new Vector3(x, y, z)); }
		public void Rotate(float x, float y, float z) { rotation = rotation.Times(Quaternion.Euler(new Vector3(x, y, z))); }
		// Forward toward the point, up toward world up.
		public void LookAt(Vector3 point) {
			Vector3 d = point - position;
			d.Normalize();
			eulerAngles = new Vector3(-System.MathF.Asin(d.y) * 180 / Mathf.PI, Mathf.Atan2(d.x, d.z) * 180 / Mathf.PI, 0);
		}
		public Vector3 TransformDirection(Vector3 v) { return rotation.Times(v); }
	}
}
