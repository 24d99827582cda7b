// Stand-in for the Unity engine's object model: objects, components, messages, activation,
// coroutines and the frame loop that the host drives. Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		public static void Destroy(Object o)
		{
			if (o != null) Engine.doomed.Add(o);
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> comps = new List<Component>();
		bool self = true;

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool activeSelf { get { return self; } }

		public bool activeInHierarchy
		{
			get { return self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			self = value;
			Engine.Sync();
		}

		public T GetComponent<T>() where T : class { return comps.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			comps.Add(c);
			Engine.components.Add(c);
			Engine.Sync();
			return c;
		}

		public void SendMessage(string message, object value = null)
		{
			// A message that no component here defines is dropped silently, whereas Unity's
			// SendMessage logs an error by default when it finds no receiver.
			foreach (Component c in comps.ToArray()) Engine.Send(c, message, value);
		}

		public void BroadcastMessage(string message)
		{
			SendMessage(message);
			foreach (Transform t in transform.children.ToArray()) t.gameObject.BroadcastMessage(message);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		public Vector3 localPosition, eulerAngles, localScale = new Vector3(1, 1, 1);
		internal List<Transform> children = new List<Transform>();
		Transform up;

		public Transform parent
		{
			get { return up; }
			// Unlike Unity, setting a parent keeps the local position rather than the world
			// position, leaves the transform in its old parent's children, and throws on null
			// where Unity would detach.
			set { up = value; value.children.Add(this); }
		}

		public Vector3 position
		{
			// Only offsets add up here, whereas Unity's position also applies the parents'
			// rotation and scale.
			get { return up == null ? localPosition : up.position + localPosition; }
			set { localPosition = up == null ? value : value - up.position; }
		}

		public void Rotate(Vector3 axis, float angle) { eulerAngles += axis * angle; }
	}

	public class Behaviour : Component
	{
		bool on = true;
		internal bool awake, live, started;
		public bool enabled { get { return on; } set { on = value; Engine.Sync(); } }
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine) { Engine.Run(new Routine { owner = this, body = routine }); }

		public void StartCoroutine(string method)
		{
			Engine.Run(new Routine { owner = this, name = method, body = (IEnumerator)Engine.Invoke(this, method, null) });
		}

		public void StopCoroutine(string method) { Engine.routines.RemoveAll(r => r.owner == this && r.name == method); }
	}

	public class AddComponentMenu : Attribute
	{
		public string menu;
		public AddComponentMenu(string menu) { this.menu = menu; }
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame { }

	class Routine
	{
		public MonoBehaviour owner;
		public string name;
		public IEnumerator body;
		public float at;
		public int frame;
		public bool end;
	}

	/// <summary>
	/// What the player does between the scripts: activation, messages, coroutines and frames.
	/// </summary>
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> components = new List<Component>();
		internal static List<Object> doomed = new List<Object>();
		internal static List<Routine> routines = new List<Routine>();
		internal static Action[] levels;
		static bool loading;
		static int frame;

		/// <summary>
		/// Awake on first activation, then OnEnable and OnDisable as active and enabled change;
		/// a deactivated object's coroutines stop.
		/// </summary>
		internal static void Sync()
		{
			if (loading) return;
			foreach (Behaviour b in components.OfType<Behaviour>().ToArray())
			{
				bool active = !b.destroyed && b.gameObject.activeInHierarchy;
				if (active && !b.awake)
				{
					b.awake = true;
					Send(b, "Awake");
				}
				bool want = active && b.enabled;
				if (want == b.live) continue;
				b.live = want;
				if (!active) routines.RemoveAll(r => r.owner == b);
				Send(b, want ? "OnEnable" : "OnDisable");
			}
		}

		internal static object Invoke(Component c, string method, object value)
		{
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return null;
			try
			{
				return m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
				return null;
			}
		}

		internal static void Send(Component c, string method, object value = null)
		{
			IEnumerator routine = Invoke(c, method, value) as IEnumerator;
			if (routine != null) ((MonoBehaviour)c).StartCoroutine(routine);
		}

		internal static void Run(Routine r)
		{
			r.frame = frame;
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			if (!r.body.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.end = r.body.Current is WaitForEndOfFrame;
			r.at = Time.time + (wait == null ? 0 : wait.seconds);
		}

		static void Resume(bool end)
		{
			foreach (Routine r in routines.ToArray())
			{
				if (!routines.Contains(r) || r.end != end || !end && (r.frame == frame || Time.time < r.at)) continue;
				r.frame = frame;
				Step(r);
			}
		}

		/// <summary>
		/// One frame of dt seconds: Start, physics, Update, coroutines, OnGUI, end-of-frame
		/// coroutines, then what was destroyed goes.
		/// </summary>
		public static void Frame(float dt)
		{
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Behaviour[] live = components.OfType<Behaviour>().Where(b => b.live).ToArray();
			foreach (Behaviour b in live)
			{
				if (!b.live || b.started) continue;
				b.started = true;
				Send(b, "Start");
			}
			// Physics steps once per frame by the frame's deltaTime, unlike Unity, which steps it
			// on a fixed timestep.
			Physics2D.Step(Time.deltaTime);
			foreach (Behaviour b in live) if (b.live) Send(b, "Update");
			Resume(false);
			GUILayout.controls.Clear();
			foreach (Behaviour b in live) if (b.live) Send(b, "OnGUI");
			GUILayout.pressed = null;
			Resume(true);
			foreach (Object o in doomed.ToArray()) Kill(o);
			doomed.Clear();
			Sync();
			components.RemoveAll(c => c.destroyed);
			objects.RemoveAll(o => o.destroyed);
		}

		static void Kill(Object o)
		{
			// Live behaviours that die here get OnDisable from the next Sync but never OnDestroy,
			// which Unity sends.
			o.destroyed = true;
			GameObject g = o as GameObject;
			if (g == null)
			{
				if (o is Component c) c.gameObject.comps.Remove(c);
				return;
			}
			foreach (Component c in g.comps) c.destroyed = true;
			foreach (Transform t in g.transform.children) Kill(t.gameObject);
		}

		/// <summary>
		/// Destroys every object and runs the level's builder; Awake and OnEnable run once every
		/// field is set, as after a scene load.
		/// </summary>
		internal static void Load(int level)
		{
			// The old level's objects are dropped without OnDisable or OnDestroy, which Unity
			// sends when a scene unloads.
			foreach (Object o in objects.Concat<Object>(components)) o.destroyed = true;
			objects.Clear();
			components.Clear();
			routines.Clear();
			loading = true;
			levels[level]();
			loading = false;
			Sync();
		}
	}
}
