// A stand-in for the Unity engine: the components the scripts look up.
using System.Collections.Generic;

namespace UnityEngine {
	public class Renderer : Component {
		public bool enabled = true;
	}

	public class LineRenderer : Renderer {
		public Vector3[] positions = new Vector3[2];
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	public class TrailRenderer : Renderer {
		public float time;
	}

	public class Camera : Component {
		public float fieldOfView = 60;
	}

	public class AnimationState {
		public float speed = 1;
	}

	public class Animation : Component {
		public string playing;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public void Play(string clip) { playing = clip; }
		public void CrossFade(string clip) { playing = clip; }
		public AnimationState this[string clip] {
			get {
				if (!states.ContainsKey(clip)) states[clip] = new AnimationState();
				return states[clip];
			}
		}
	}

	public class ParticleEmitter : Component {
		public bool emit = true;
	}

	public class Mesh : Object {
		Vector2[] uvs = new Vector2[0];
		public Vector2[] uv {
			get { return (Vector2[])uvs.Clone(); }
			set { uvs = value; }
		}
	}

	public class MeshFilter : Component {
		public Mesh mesh;
	}

	// An axis-aligned box centred on its transform's position.
	public class Collider : Component {
		public Vector3 size;
		internal Vector3 min { get { return transform.position - size * 0.5f; } }
		internal Vector3 max { get { return transform.position + size * 0.5f; } }
	}

	// A body of height 2 centred on its object, so its feet are 1 below.
	public class CharacterController : Component {
		public bool isGrounded;
		// Stops on top of a box it comes down on, and steps up onto one at most 0.3 above its feet.
		public void Move(Vector3 motion) {
			float feet = transform.position.y - 1;
			Vector3 p = transform.position + motion;
			isGrounded = false;
			foreach (GameObject o in Application.objects) {
				Collider c = o.GetComponent<Collider>();
				if (c == null) continue;
				Vector3 min = c.min, max = c.max;
				if (p.x < min.x || p.x > max.x || p.z < min.z || p.z > max.z) continue;
				if (max.y <= feet + 0.3f && max.y >= p.y - 1) {
					p.y = max.y + 1;
					isGrounded = true;
				}
			}
			transform.position = p;
		}
	}
}
