// A stand-in for the Unity engine: scenes, frames, input, the GUI and raycasts, with the few members its host needs.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Application {
		// The host's side: scenes by name, the loaded objects, and what the scripts ask of the engine.
		public static Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();
		public static List<GameObject> objects = new List<GameObject>();
		public static System.Action<string> log = e => { };
		public static bool quit;
		internal static string building;
		static List<System.Action> later = new List<System.Action>();

		public static void LoadLevel(string name) {
			Later("LoadLevel " + name, () => {
				objects.RemoveAll(o => !objects.Exists(k => k.keep && o.Under(k)));
				Build(name);
			});
		}
		public static void LoadLevelAdditive(string name) { Later("LoadLevelAdditive " + name, () => Build(name)); }
		public static void Quit() {
			log("Quit");
			quit = true;
		}
		internal static void Later(string e, System.Action action) {
			log(e);
			later.Add(action);
		}
		static void Build(string name) {
			building = name;
			scenes[name]();
			building = null;
		}

		// One frame: Start for each script not yet started, FixedUpdate for all once per fixed step that falls in the frame
		// (one unless the caller says; frame and physics rates differ), Update and OnGUI for all, then the destroys and scene loads asked for.
		public static void Step(int fixedSteps = 1) {
			List<MonoBehaviour> scripts = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour s in scripts.Where(s => !s.started)) {
				s.started = true;
				Call(s, "Start");
			}
			for (int i = 0; i < fixedSteps; i++) scripts.ForEach(s => Call(s, "FixedUpdate"));
			scripts.ForEach(s => Call(s, "Update"));
			GUI.drawn.Clear();
			scripts.ForEach(s => Call(s, "OnGUI"));
			GUI.click = null;
			List<System.Action> now = later;
			later = new List<System.Action>();
			now.ForEach(a => a());
		}
		static void Call(MonoBehaviour script, string method) {
			MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				m?.Invoke(script, null);
			} catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Throw(e.InnerException);
			}
		}

		// An empty engine.
		public static void Reset() {
			objects.Clear();
			later.Clear();
			quit = false;
			Screen.lockCursor = false;
			Input.axes.Clear();
			Input.buttons.Clear();
		}
	}

	public static class Screen {
		public static bool lockCursor;
		/// <summary>
		/// Fixed at 1024 by 768, unlike Unity, which reports the real screen size.
		/// </summary>
		public static int width = 1024, height = 768;
	}

	// What the host holds this frame.
	public static class Input {
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static HashSet<string> buttons = new HashSet<string>();
		public static float GetAxis(string name) { return axes.GetValueOrDefault(name); }
		public static bool GetButton(string name) { return buttons.Contains(name); }
	}

	// What was drawn this frame, and the text the host clicks.
	public static class GUI {
		public static List<string> drawn = new List<string>();
		public static string click;
		/// <summary>
		/// The rect is ignored, unlike Unity. A button counts as clicked only when its text equals
		/// the host's click.
		/// </summary>
		public static bool Button(Rect position, string text) { return GUILayout.Button(text); }
	}

	public static class GUILayout {
		public static bool Button(string text) {
			GUI.drawn.Add(text);
			return text == GUI.click;
		}
		public static void Label(string text) { GUI.drawn.Add(text); }
	}

	public static class Physics {
		// The nearest box on a layer in the mask, not counting one the ray starts inside.
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask) {
			hit = new RaycastHit();
			foreach (GameObject o in Application.objects) {
				Collider c = o.GetComponent<Collider>();
				if (c == null || (layerMask & 1 << o.layer) == 0) continue;
				Vector3 min = c.min, max = c.max;
				float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
				int side = 0;
				for (int i = 0; i < 3; i++) {
					float a = (min[i] - ray.origin[i]) / ray.direction[i], b = (max[i] - ray.origin[i]) / ray.direction[i];
					if (System.Math.Min(a, b) > enter) {
						enter = System.Math.Min(a, b);
						side = i;
					}
					exit = System.Math.Min(exit, System.Math.Max(a, b));
				}
				if (enter < 0 || enter > exit || enter > maxDistance) continue;
				float[] normal = new float[3];
				normal[side] = -System.Math.Sign(ray.direction[side]);
				hit = new RaycastHit { point = ray.origin + ray.direction * enter, normal = new Vector3(normal[0], normal[1], normal[2]), collider = c };
				maxDistance = enter;
			}
			return hit.collider != null;
		}
	}
}
