// Not Unity API: the host-facing part of the engine stand-in, for the example and the tests.
// It runs frames at a fixed step, so a run is repeatable: Start once before a behaviour's first
// Update, Update on active objects, coroutines resumed once their wait has passed in frame time,
// then a LoadLevel takes effect. Each line of output starts with the frame time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float step = 1 / 60f;
		public static readonly List<string> output = new List<string>();
		// also print each line as it is written
		public static bool echo;
		// builds the named scene's objects, for Load
		public static Action<string> sceneBuilder;

		public static SystemLanguage language;
		public static NetworkReachability network;
		public static int width, height;
		public static float dpi;
		public static bool quit;
		internal static Vector3 mouse;
		internal static bool mouseDown, mouseWasDown;
		internal static readonly List<KeyCode> keys = new List<KeyCode>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static string level, pending;
		internal static System.Random random;
		static readonly List<MonoBehaviour> starting = new List<MonoBehaviour>(), waking = new List<MonoBehaviour>();
		static readonly List<Routine> routines = new List<Routine>();
		static int frame;
		static bool loading;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double resumeAt;
		}

		public static double time { get { return frame * (double)step; } }

		public static void Reset () {
			output.Clear();
			objects.Clear();
			starting.Clear();
			waking.Clear();
			routines.Clear();
			keys.Clear();
			PlayerPrefs.ints.Clear();
			BillingStore.bought.Clear();
			frame = 0;
			level = pending = null;
			quit = mouseDown = mouseWasDown = false;
			language = SystemLanguage.Japanese;
			network = NetworkReachability.ReachableViaLocalAreaNetwork;
			width = 1080;
			height = 1920;
			dpi = 320;
			random = new System.Random(1);
		}

		public static void Write (string text) {
			if (loading) return;
			string line = time.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture) + " " + text;
			output.Add(line);
			if (echo) Console.WriteLine(line);
		}

		public static void SetKey (KeyCode key, bool down) {
			keys.Remove(key);
			if (down) keys.Add(key);
		}

		public static void SetMouse (bool down, float x, float y) {
			mouseDown = down;
			mouse = new Vector3(x, y, 0);
		}

		// calls a public method of the scene's first script that has one, as a UI button does;
		// no input reaches a scene before its scripts have started
		public static bool Call (string method) {
			start();
			foreach (MonoBehaviour b in behaviours()) {
				MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
				if (m != null && m.DeclaringType.Assembly != typeof(Host).Assembly) {
					invoke(b, m);
					return true;
				}
			}
			return false;
		}

		public static void Run (float seconds) {
			for (int n = (int)Math.Round(seconds / step); n > 0 && !quit; n--) Frame();
		}

		public static void Frame () {
			frame++;
			start();
			foreach (MonoBehaviour b in behaviours()) if (b) send(b, "Update");
			foreach (Routine r in routines.ToArray()) {
				if (!r.owner) routines.Remove(r);
				else if (time >= r.resumeAt - 0.0001) resume(r);
			}
			if (pending != null) {
				foreach (GameObject go in objects.ToArray()) if (!go.kept) Remove(go);
				Load(pending);
			}
			mouseWasDown = mouseDown;
		}

		static void start () {
			foreach (MonoBehaviour b in starting.ToArray()) {
				if (b && !b.gameObject.active) continue;
				starting.Remove(b);
				if (b) send(b, "Start");
			}
		}

		internal static void Added (Component c) {
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null) return;
			starting.Add(b);
			if (loading) waking.Add(b);
			else send(b, "Awake");
		}

		internal static void Remove (GameObject go) {
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			objects.Remove(go);
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine();
			r.owner = owner;
			r.body = body;
			routines.Add(r);
			resume(r);
		}

		// builds the scene: the first before the first frame, the others at the end of the frame that loads them
		public static void Load (string scene) {
			pending = null;
			level = scene;
			Write("scene " + scene);
			loading = true;
			sceneBuilder(scene);
			loading = false;
			foreach (MonoBehaviour b in waking.ToArray()) send(b, "Awake");
			waking.Clear();
		}

		static List<MonoBehaviour> behaviours () {
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray()) {
				if (!go.active) continue;
				foreach (Component c in go.components) if (c is MonoBehaviour) found.Add((MonoBehaviour)c);
			}
			return found;
		}

		static void resume (Routine r) {
			bool more;
			try {
				more = r.body.MoveNext();
			} catch (Exception e) {
				fault(e);
				more = false;
			}
			WaitForSeconds wait = more ? r.body.Current as WaitForSeconds : null;
			if (!more) routines.Remove(r);
			else r.resumeAt = time + (wait != null ? wait.seconds : step / 2f);
		}

		static void send (MonoBehaviour b, string method) {
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
			if (m != null) invoke(b, m);
		}

		// a script's exception is written and the frame goes on, as in the engine
		static void invoke (MonoBehaviour b, MethodInfo m) {
			try {
				m.Invoke(b, null);
			} catch (TargetInvocationException e) {
				fault(e.InnerException);
			}
		}

		static void fault (Exception e) { Write("exception " + e.GetType().Name + ": " + e.Message); }
	}
}
