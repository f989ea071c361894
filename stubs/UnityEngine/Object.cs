// UnityEngine stand-in: the Unity engine is not here. Its objects, components and messages, as far as the
// game and its host use them; Application.cs drives the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Only null is false here; Unity's operator also gives false for a destroyed object.
		/// </summary>
		public static implicit operator bool(Object o)
		{
			return o != null;
		}

		// a copy of the object with its children and their components; references inside the tree point at the copies
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var copies = new Dictionary<Object, Object>();
			GameObject copy = ((GameObject)original).Copy(null, copies);
			foreach (Object o in copies.Values)
				for (Type t = o.GetType(); o is Component && !(o is Transform) && t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object v = f.GetValue(o);
						if (v is Object && copies.ContainsKey((Object)v)) f.SetValue(o, copies[(Object)v]);
						else if (v is Material) f.SetValue(o, ((Material)v).Copy());
					}
			copy.transform.position = position;
			if (copy.activeInHierarchy) copy.Broadcast(true);
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public bool prefab;	// a template for Instantiate: it gets no messages and is not found
		public bool activeSelf { get; private set; }
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			AddComponent<Transform>();
			Application.scene.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public bool activeInHierarchy
		{
			get { return activeSelf && !prefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject Find(string name)
		{
			return Application.scene.Find(o => o.name == name && o.activeInHierarchy);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			// Unlike Unity, this stub holds back Awake and OnEnable while Application.loading is
			// set.
			if (activeInHierarchy && !Application.loading) c.Wake();
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.OfType<T>().ToArray();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			// Unlike Unity, whose default skips inactive children, this stub searches inactive
			// children too.
			T c = GetComponent<T>();
			foreach (Transform child in transform.children)
				if (c == null) c = child.gameObject.GetComponentInChildren<T>();
			return c;
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy && !Application.loading) Broadcast(value);
		}

		public void SendMessage(string method, object value = null)
		{
			foreach (Component c in components.ToArray()) c.Send(method, value);
		}

		// Awake and OnEnable, or OnDisable, to the tree that has just been switched on or off
		internal void Broadcast(bool on)
		{
			foreach (Component c in components.ToArray())
				if (on) c.Wake();
				else c.Sleep();
			foreach (Transform child in transform.children.ToArray())
				if (child.gameObject.activeSelf) child.gameObject.Broadcast(on);
		}

		internal GameObject Copy(Transform parent, Dictionary<Object, Object> copies)
		{
			var o = new GameObject(name + (parent == null ? "(Clone)" : "")) { tag = tag, activeSelf = activeSelf };
			copies[this] = o;
			copies[transform] = o.transform;
			o.transform.position = transform.position;
			o.transform.localScale = transform.localScale;
			o.transform.parent = parent;
			foreach (Component c in components.Skip(1)) {
				Component k = (Component)c.MemberwiseCopy();
				k.gameObject = o;
				k.awoken = k.started = false;
				o.components.Add(k);
				copies[c] = k;
			}
			foreach (Transform child in transform.children) child.gameObject.Copy(o.transform, copies);
			return o;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : Component { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }

		internal object MemberwiseCopy()
		{
			return MemberwiseClone();
		}

		// calls the named method of the script, private ones too
		internal void Send(string method, params object[] args)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			// A script without the method is skipped silently; Unity's SendMessage by default logs
			// an error when no component receives it.
			if (m != null) m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
		}

		bool on { get { return !(this is Behaviour) || ((Behaviour)this).enabled; } }

		internal void Wake()
		{
			if (!awoken) {
				awoken = true;
				Send("Awake");
				if (this is MonoBehaviour) Application.starting.Add((MonoBehaviour)this);
			}
			if (on) Send("OnEnable");
		}

		internal void Sleep()
		{
			if (awoken && on) Send("OnDisable");
		}
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get { return on; }
			set {
				if (on == value) return;
				on = value;
				if (awoken && gameObject.activeInHierarchy) Send(value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		Vector3 local;	// the place beside the parent
		Transform up;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			// Position is just the parent's position plus the offset: unlike Unity, this stub
			// ignores the parent's scale and rotation.
			get { return up == null ? local : up.position + local; }
			set { local = up == null ? value : value - up.position; }
		}

		// a child keeps its place and moves with its parent
		public Transform parent
		{
			get { return up; }
			set {
				Vector3 p = position;
				if (up != null) up.children.Remove(this);
				up = value;
				if (up != null) up.children.Add(this);
				position = p;
			}
		}
	}

	public class HideInInspector : Attribute
	{
	}
}
