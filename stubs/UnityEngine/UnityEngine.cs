// Stand-in for the Unity engine, which no package registry serves. It holds only the members that
// the cube scripts call, plus what the example (the engine's part) needs to build the scene, feed
// input for a frame and read what was drawn or logged. The math is real: left-handed vectors and
// quaternions, a transform hierarchy whose children follow their parent, and a ray test against
// oriented boxes.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 back { get { return new Vector3(0, 0, -1); } }

		public Vector3 normalized {
			get {
				float length = (float)Math.Sqrt(x * x + y * y + z * z);
				return length > 0 ? this * (1 / length) : this;
			}
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public struct Vector2 {
		public float x;
		public float y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Quaternion {
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		/// <summary>
		/// A positive angle about up takes forward to right, about forward takes right to up, and
		/// about right takes up to forward.
		/// </summary>
		public static Quaternion AngleAxis(float angle, Vector3 axis) {
			Vector3 n = axis.normalized;
			double half = angle * Math.PI / 360.0;
			float s = (float)Math.Sin(half);
			return new Quaternion(n.x * s, n.y * s, n.z * s, (float)Math.Cos(half));
		}

		public static Quaternion Inverse(Quaternion q) {
			float norm = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
			return new Quaternion(-q.x / norm, -q.y / norm, -q.z / norm, q.w / norm);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			// v + 2w(u x v) + 2u x (u x v), with u the vector part.
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Cross(u, v) * 2;
			return v + t * q.w + Cross(u, t);
		}

		static Vector3 Cross(Vector3 a, Vector3 b) {
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	public enum Space { World }

	public enum KeyCode { A, D, S, W, Escape }

	public enum TouchPhase { Began, Ended }

	public enum TextAnchor { MiddleCenter }

	public class GameObject {
		/// <summary>Every object of the loaded scene, in the order they were made.</summary>
		static readonly List<GameObject> scene = new List<GameObject>();
		readonly List<Component> components = new List<Component>();
		public string name;
		public int layer;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public Transform transform { get; private set; }

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type) {
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		internal T GetComponent<T>() where T : Component {
			foreach(Component component in components) {
				if(component is T found) return found;
			}
			return null;
		}

		/// <summary>Unloads the scene, as the engine does before it loads another.</summary>
		public static void DestroyAll() {
			scene.Clear();
		}

		internal static IEnumerable<BoxCollider> colliders {
			get {
				foreach(GameObject gameObject in scene) {
					BoxCollider box = gameObject.GetComponent<BoxCollider>();
					if(box != null) yield return box;
				}
			}
		}
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string name { get { return gameObject.name; } }
	}

	public class MonoBehaviour : Component { }

	public class Renderer : Component { }

	public class Collider : Component {
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
	}

	/// <summary>A box centred on its transform and turned with it; size is in world units.</summary>
	public class BoxCollider : Collider {
		public Vector3 size = new Vector3(1, 1, 1);

		/// <summary>Slab test in the box's own frame. Returns the distance to the entry point.</summary>
		internal bool Intersect(Vector3 origin, Vector3 direction, out float distance) {
			Quaternion toLocal = Quaternion.Inverse(transform.rotation);
			Vector3 o = toLocal * (origin - transform.position);
			Vector3 d = toLocal * direction;
			float[] os = { o.x, o.y, o.z };
			float[] ds = { d.x, d.y, d.z };
			float[] halves = { size.x / 2, size.y / 2, size.z / 2 };
			float near = 0;
			float far = float.PositiveInfinity;
			distance = 0;
			for(int i = 0; i < 3; i++) {
				if(Math.Abs(ds[i]) < 1e-9f) {
					if(Math.Abs(os[i]) > halves[i]) return false;
					continue;
				}
				float t1 = (-halves[i] - os[i]) / ds[i];
				float t2 = (halves[i] - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if(near > far) return false;
			}
			distance = near;
			return true;
		}
	}

	/// <summary>
	/// Keeps its pose relative to its parent, so children follow their parent's moves and turns.
	/// position and rotation are in world space.
	/// </summary>
	public class Transform : Component {
		Transform parent;
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		/// <summary>Keeps the world pose, as the engine does.</summary>
		public void SetParent(Transform newParent) {
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			parent = newParent;
			position = worldPosition;
			rotation = worldRotation;
		}

		/// <summary>Turns in place about a world axis, the only space the scripts use.</summary>
		public void Rotate(Vector3 axis, float angle, Space relativeTo) {
			rotation = Quaternion.AngleAxis(angle, axis) * rotation;
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle) {
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}
	}

	public struct Ray {
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit {
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) {
			return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
		}

		/// <summary>Nearest box within maxDistance whose layer bit is set in layerMask.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) {
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			Vector3 unit = direction.normalized;
			foreach(BoxCollider box in GameObject.colliders) {
				float distance;
				if((layerMask & (1 << box.gameObject.layer)) != 0
				   && box.Intersect(origin, unit, out distance) && distance <= nearest) {
					nearest = distance;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}
	}

	/// <summary>An orthographic camera looking along its forward axis.</summary>
	public class Camera : Component {
		public static Camera main;
		/// <summary>Half the height of the view, in world units.</summary>
		public float orthographicSize = 5;

		public Ray ScreenPointToRay(Vector3 pos) {
			float unitsPerPixel = 2 * orthographicSize / Screen.height;
			Vector3 offset = new Vector3((pos.x - Screen.width / 2f) * unitsPerPixel, (pos.y - Screen.height / 2f) * unitsPerPixel, 0);
			return new Ray(transform.position + transform.rotation * offset, transform.rotation * Vector3.forward);
		}
	}

	public static class Screen {
		public static int width = 800;
		public static int height = 600;
	}

	public struct Touch {
		public TouchPhase phase { get; set; }
		public Vector2 position { get; set; }
	}

	/// <summary>
	/// What the scripts read this frame. The host sets it before a frame and calls EndFrame after.
	/// </summary>
	public static class Input {
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static bool mouseDown;
		static bool mouseUp;

		public static Vector3 mousePosition { get; private set; }
		public static Touch[] touches { get; set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }

		public static void PressKey(KeyCode key) { keysDown.Add(key); }

		public static void PressMouse(Vector3 at) {
			mousePosition = at;
			mouseDown = true;
		}

		public static void ReleaseMouse(Vector3 at) {
			mousePosition = at;
			mouseUp = true;
		}

		public static void EndFrame() {
			keysDown.Clear();
			mouseDown = false;
			mouseUp = false;
			touches = new Touch[0];
		}
	}

	public static class Random {
		static System.Random generator = new System.Random();

		public static void InitState(int seed) { generator = new System.Random(seed); }

		/// <summary>The upper bound is excluded.</summary>
		public static int Range(int min, int max) { return generator.Next(min, max); }
	}

	public static class Mathf {
		public const float Infinity = float.PositiveInfinity;

		public static float Abs(float f) { return Math.Abs(f); }
	}

	public static class Debug {
		public static event Action<string> logged;

		public static void Log(object message) {
			logged?.Invoke(message.ToString());
		}
	}

	public static class Application {
		public static event Action quitting;

		public static void Quit() {
			quitting?.Invoke();
		}
	}

	public struct Rect {
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public class GUIStyle {
		public TextAnchor alignment;
		public int fontSize;

		public GUIStyle() { }

		public GUIStyle(GUIStyle other) {
			alignment = other.alignment;
			fontSize = other.fontSize;
		}
	}

	public class GUISkin {
		public GUIStyle textField = new GUIStyle();
	}

	public static class GUI {
		public static GUISkin skin = new GUISkin();
		/// <summary>Raised with the text of each field drawn, so the host can show it.</summary>
		public static event Action<string> drawn;

		public static string TextField(Rect position, string text, GUIStyle style) {
			drawn?.Invoke(text);
			return text;
		}
	}
}
