// Stand-in for the game engine's player loop (UnityEngine): what the engine does between the
// scripts, with no rendering or physics. The host (example/) registers the scenes, runs the frames
// and reads the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>The scenes of the build, in build order: a name and the code that lays out its objects.</summary>
		public static readonly List<KeyValuePair<string, Action>> Scenes = new List<KeyValuePair<string, Action>>();
		/// <summary>Log lines: Debug.Log, opened URLs, screen and quality changes, script exceptions.</summary>
		public static readonly List<string> Log = new List<string>();
		/// <summary>What the last OnGUI pass drew, one entry a control.</summary>
		public static readonly List<string> Drawn = new List<string>();
		/// <summary>Keys held for the next frame.</summary>
		public static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
		/// <summary>Caption of the IMGUI button clicked in the next frame, or "slider VALUE" for the slider.</summary>
		public static string GuiClick;
		/// <summary>Stream progress of a scene, 0..1; the host sets how it rises.</summary>
		public static Func<string, float> StreamProgress = level => 1f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static bool loading;
		static object pendingLevel;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public object wait;
			public int frame;
			public float until;
		}

		/// <summary>Back to a fresh player: no scene, time at zero, window mode, full volume.</summary>
		public static void Reset()
		{
			Unload();
			Scenes.Clear(); Log.Clear(); Drawn.Clear(); KeysDown.Clear();
			GuiClick = null; pendingLevel = null;
			StreamProgress = level => 1f;
			Time.time = 0; Time.deltaTime = 0; Time.timeScale = 1; Time.frameCount = 0;
			Screen.SetWindow();
			AudioListener.volume = 1;
			Input.acceleration = Vector3.zero;
			Application.absoluteURL = "";
		}

		/// <summary>Loads a scene at once, as the player does with the first scene of the build.</summary>
		public static void Load(object level)
		{
			var scene = level is int ? Scenes[(int)level] : Scenes.First(s => s.Key == (string)level);
			Unload();
			pendingLevel = null;
			loading = true;
			try { scene.Value(); }
			finally { loading = false; }
			foreach (var o in objects.ToList())
				if (o.transform.parent == null) Awaken(o);
		}

		internal static void Request(object level) { pendingLevel = level; }

		static void Unload()
		{
			foreach (var o in objects)
			{
				o.destroyed = true;
				foreach (var c in o.components) c.destroyed = true;
			}
			objects.Clear();
			routines.Clear();
		}

		/// <summary>One frame: Start, Update, coroutines, LateUpdate, OnGUI, end of frame, then a requested scene swap.</summary>
		public static void Frame(float dt)
		{
			Time.frameCount++;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			var all = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (var b in all)
				if (Live(b) && !b.started) { b.started = true; Call(b, "Start"); }
			foreach (var b in all)
				if (Live(b) && b.started) Call(b, "Update");
			Resume(false);
			foreach (var b in all)
				if (Live(b) && b.started) Call(b, "LateUpdate");
			Drawn.Clear();
			foreach (var b in all)
				if (Live(b) && b.started) Call(b, "OnGUI");
			GuiClick = null;
			Resume(true);
			KeysDown.Clear();
			if (pendingLevel != null) Load(pendingLevel);
		}

		static bool Live(MonoBehaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		internal static void Awaken(GameObject o)
		{
			if (!o.activeInHierarchy) return;
			foreach (var b in o.components.OfType<MonoBehaviour>().ToList())
				Awaken(b);
			foreach (var child in o.transform.children.ToList())
				Awaken(child.gameObject);
		}

		internal static void Awaken(MonoBehaviour b)
		{
			if (b.awoken) return;
			b.awoken = true;
			Call(b, "Awake");
		}

		static MethodInfo Method(Type type, string name)
		{
			var key = new KeyValuePair<Type, string>(type, name);
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			return methods[key] = m;
		}

		static bool Call(MonoBehaviour b, string name)
		{
			var m = Method(b.GetType(), name);
			if (m == null) return false;
			try { m.Invoke(b, null); }
			catch (TargetInvocationException e) { Exception(e.InnerException); }
			return true;
		}

		internal static void Exception(Exception e)
		{
			Log.Add("Exception: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
		}

		internal static void Send(GameObject o, string name)
		{
			bool any = false;
			foreach (var b in o.components.OfType<MonoBehaviour>().ToList())
				any |= Call(b, name);
			if (!any) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
			return new Coroutine();
		}

		static void Resume(bool endOfFrame)
		{
			foreach (var r in routines.ToList())
			{
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); continue; }
				if ((r.wait is WaitForEndOfFrame) != endOfFrame) continue;
				if (!endOfFrame && (r.frame == Time.frameCount || Time.time < r.until)) continue;
				Step(r);
			}
		}

		static void Step(Routine r)
		{
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { Exception(e); more = false; }
			if (!more) { routines.Remove(r); return; }
			r.wait = r.body.Current;
			r.frame = Time.frameCount;
			var seconds = r.wait as WaitForSeconds;
			r.until = seconds != null ? Time.time + seconds.seconds : 0;
		}

		internal static void Draw(string text)
		{
			Drawn.Add(text);
		}

		internal static bool Clicked(string caption, string shown = "")
		{
			Draw(shown + "[" + Plain(caption) + "]");
			return GuiClick != null && Plain(GuiClick) == Plain(caption);
		}

		static string Plain(string s)
		{
			return string.Join(" ", s.Split(new[] { ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
		}
	}
}
