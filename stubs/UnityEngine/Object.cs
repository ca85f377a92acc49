// Stand-in for the game engine's object model (UnityEngine): objects, components, transforms and
// behaviours. Positions and rotations are kept as world values; nothing is rendered or simulated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name;

		public virtual string name { get { return _name; } set { _name = value; } }

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		/// <summary>A destroyed object equals null, as in the engine.</summary>
		public static bool operator ==(Object a, Object b) { return Alive(a) ? ReferenceEquals(a, b) : !Alive(b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active = value;
			// Only Awake runs on activation here; this stub sends no OnEnable or OnDisable, which
			// Unity calls when an object is switched on or off.
			if (value && !Engine.loading) Engine.Awaken(this);
		}

		public T AddComponent<T>() where T : Component
		{
			var c = (T)Activator.CreateInstance(typeof(T), true);
			c.gameObject = this;
			components.Add(c);
			var b = c as MonoBehaviour;
			if (b != null && !Engine.loading && activeInHierarchy) Engine.Awaken(b);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		/// <summary>
		/// This stub also searches inactive objects, unlike Unity, which by default finds
		/// components only on active objects.
		/// </summary>
		public T GetComponentInChildren<T>()
		{
			var own = GetComponent<T>();
			if (own != null) return own;
			return transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}

		public void SendMessage(string methodName) { Engine.Send(this, methodName); }

		/// <summary>An active object by name, or by its path from a root object ("A/B/C").</summary>
		public static GameObject Find(string name)
		{
			var path = name.Split('/');
			var found = Engine.objects.Where(o => o.activeInHierarchy && o.name == path[path.Length - 1]);
			return found.FirstOrDefault(o =>
			{
				var t = o.transform;
				for (int i = path.Length - 1; i >= 0; i--, t = t.parent)
					if (t == null || t.name != path[i]) return false;
				return path.Length == 1 || t == null;
			});
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform _parent;
		/// <summary>
		/// A plain field, so moving a parent leaves its children where they are in this stub,
		/// whereas in Unity children follow their parent.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>
		/// The same value as rotation, unlike Unity, where localRotation is relative to the parent.
		/// </summary>
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }
		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }
		public int childCount { get { return children.Count; } }

		public Transform parent
		{
			get { return _parent; }
			set
			{
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Transform GetChild(int index) { return children[index]; }

		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.Start(this, routine); }
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject, new() { return new T(); }
	}

	public static class Resources
	{
		/// <summary>Every component of the type in the loaded scene, on shown and hidden objects alike.</summary>
		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			// Only components of scene objects are searched, so GameObjects and loaded assets are
			// never returned here, unlike Unity, which returns them as well.
			return Engine.objects.SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
		public static Camera main
		{
			get { return Engine.objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class AudioClip : Object { }

	public class Coroutine { }

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame { }
}
