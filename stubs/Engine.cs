// Stand-in for the Unity engine (UnityEngine, 4.x API): only the members that the scripts, the
// example and the tests call. It draws and plays nothing: what a player would see or hear is
// written by Host.Write as one line with the frame time. Host.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;
		internal bool kept;

		// false when null or destroyed, as Unity's objects test
		public static implicit operator bool (Object obj) { return (object)obj != null && !obj.destroyed; }

		/// <summary>
		/// This stub acts at once and only on a GameObject, leaving a component or asset passed in
		/// as it is; Unity destroys any of these, after the current Update loop.
		/// </summary>
		public static void Destroy (Object obj) {
			GameObject go = obj as GameObject;
			if (!go) return;
			Host.Write("destroy " + go.name);
			Host.Remove(go);
		}

		public static void DontDestroyOnLoad (Object obj) { obj.kept = true; }
	}

	public sealed class GameObject : Object
	{
		bool activeSelf = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			Host.objects.Add(this);
			AddComponent<Transform>();
		}

		// false too when a parent is hidden
		public bool active {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.active); }
			set {
				if (value != activeSelf) Host.Write((value ? "show " : "hide ") + name);
				activeSelf = value;
			}
		}

		public void SetActive (bool value) { active = value; }

		public Transform transform { get { return GetComponent<Transform>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.name = name;
			c.gameObject = this;
			components.Add(c);
			Host.Added(c);
			return c;
		}

		public T GetComponent<T> () where T : Component { return (T)GetComponent(typeof(T)); }

		public Component GetComponent (Type type) {
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		// active objects only, as Unity's
		public static GameObject Find (string name) {
			// The whole name is compared here, where Unity also accepts a path with slashes.
			foreach (GameObject go in Host.objects) if (go.active && go.name == name) return go;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent (Type type) { return gameObject.GetComponent(type); }
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine (IEnumerator routine) { Host.StartCoroutine(this, routine); }
		public void StartCoroutine_Auto (IEnumerator routine) { Host.StartCoroutine(this, routine); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent;
	}

	public class Renderer : Component
	{
		Material shown;
		public Material material {
			get { return shown; }
			set { shown = value; Host.Write(name + " material " + value.name); }
		}
	}

	public class SpriteRenderer : Renderer
	{
		Sprite shown;
		public Sprite sprite {
			get { return shown; }
			set { shown = value; Host.Write(name + " sprite " + value.name); }
		}
	}

	public class Material : Object
	{
		Texture shown;
		public Texture mainTexture {
			get { return shown; }
			set { shown = value; Host.Write(name + " texture " + value.name); }
		}
	}

	public class Texture : Object { }
	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class Animation : Behaviour
	{
		public void Play (string animation) { Host.Write(name + " anim " + animation); }
		public void Stop () { Host.Write(name + " anim stop"); }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; Host.Write(name + " audio play"); }
		public void Stop () {
			if (isPlaying) Host.Write(name + " audio stop");
			isPlaying = false;
		}
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { PlayClipAtPoint(clip, position, 1); }
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position, float volume) { Host.Write("sound " + clip.name); }
	}

	// orthographic, 10 world units from the bottom of the screen to the top
	public class Camera : Behaviour
	{
		public Vector3 ScreenToWorldPoint (Vector3 position) {
			float unit = 10f / Screen.height;
			Vector3 centre = transform.position;
			return new Vector3(centre.x + (position.x - Screen.width / 2f) * unit, centre.y + (position.y - Screen.height / 2f) * unit, position.z);
		}
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		// distance along the ray to where it enters the box, 0 from inside, MaxValue for a miss
		internal float Enter (Vector2 origin, Vector2 direction) {
			Vector3 centre = transform.position;
			float[] o = { origin.x, origin.y }, d = { direction.x, direction.y }, c = { centre.x, centre.y }, half = { size.x / 2, size.y / 2 };
			float near = 0, far = float.MaxValue;
			for (int axis = 0; axis < 2; axis++) {
				float low = c[axis] - half[axis], high = c[axis] + half[axis];
				if (d[axis] == 0) {
					if (o[axis] < low || o[axis] > high) return float.MaxValue;
					continue;
				}
				float t1 = (low - o[axis]) / d[axis], t2 = (high - o[axis]) / d[axis];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far ? near : float.MaxValue;
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public static implicit operator bool (RaycastHit2D hit) { return hit.collider; }
	}

	public static class Physics2D
	{
		public static Collider2D OverlapPoint (Vector2 point) {
			RaycastHit2D hit = Raycast(point, new Vector2(0, 0));
			return hit.collider;
		}

		// the nearest active box on the ray; a ray that starts inside a box hits it
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction) {
			RaycastHit2D hit = new RaycastHit2D();
			float nearest = float.MaxValue;
			foreach (GameObject go in Host.objects) {
				BoxCollider2D box = go.GetComponent<BoxCollider2D>();
				if (!go.active || !box) continue;
				float enter = box.Enter(origin, direction);
				if (enter < nearest) {
					nearest = enter;
					hit.collider = box;
				}
			}
			return hit;
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 up { get { return new Vector2(0, 1); } }
		public static Vector2 operator - (Vector2 v) { return new Vector2(-v.x, -v.y); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public enum SystemLanguage { Chinese, English, French, German, Japanese, Korean, Spanish, Unknown }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum KeyCode { Escape }

	public static class Application
	{
		public static string loadedLevelName { get { return Host.level; } }
		public static SystemLanguage systemLanguage { get { return Host.language; } }
		public static NetworkReachability internetReachability { get { return Host.network; } }

		// takes effect at the end of the frame
		public static void LoadLevel (string name) { Host.pending = name; }
		public static void Quit () { Host.Write("quit"); Host.quit = true; }
		public static void OpenURL (string url) { Host.Write("open " + url); }
	}

	public static class Input
	{
		public static Vector3 mousePosition { get { return Host.mouse; } }
		public static bool GetKey (KeyCode key) { return Host.keys.Contains(key); }
		/// <summary>
		/// The button index is ignored: every index reads the one pressed state the host sets,
		/// while Unity keeps each button apart.
		/// </summary>
		public static bool GetMouseButton (int button) { return Host.mouseDown; }
		public static bool GetMouseButtonDown (int button) { return Host.mouseDown && !Host.mouseWasDown; }
		public static bool GetMouseButtonUp (int button) { return !Host.mouseDown && Host.mouseWasDown; }
	}

	public static class Time
	{
		/// <summary>
		/// Always the fixed 1/60 s step, where Unity gives the measured length of the last frame.
		/// </summary>
		public static float deltaTime { get { return Host.step; } }
	}

	public static class Screen
	{
		public static int width { get { return Host.width; } }
		public static int height { get { return Host.height; } }
		public static float dpi { get { return Host.dpi; } }
	}

	// in memory, for one run
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt (string key) {
			int value;
			return ints.TryGetValue(key, out value) ? value : 0;
		}
		public static void SetInt (string key, int value) { ints[key] = value; }
	}

	public static class Debug
	{
		public static void Log (object message) { Host.Write("log " + message); }
	}

	public static class Random
	{
		public static int Range (int min, int max) { return Host.random.Next(min, max); }
	}
}
