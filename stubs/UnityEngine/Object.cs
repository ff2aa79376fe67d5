// Stand-in for Unity's object model: Object, GameObject, Component and MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		internal readonly int id = ++nextId;
		internal bool destroyed;
		string objName = "";

		public string name { get { return GetName(); } set { SetName(value); } }
		internal virtual string GetName() { return objName; }
		internal virtual void SetName(string value) { objName = value; }

		// Unity destroys at the end of the frame; here it happens at once.
		public static void Destroy(Object obj)
		{
			if (!(obj is null) && !obj.destroyed) obj.DestroyNow();
		}
		internal virtual void DestroyNow() { destroyed = true; }

		public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }

		// Like Unity: a destroyed object compares equal to null.
		static bool Same(Object a, Object b)
		{
			if (a is null) return b is null || b.destroyed;
			if (b is null) return a.destroyed;
			return ReferenceEquals(a, b);
		}
		public static bool operator ==(Object a, Object b) { return Same(a, b); }
		public static bool operator !=(Object a, Object b) { return !Same(a, b); }
		public override bool Equals(object other) { return (other is null || other is Object) && Same(this, other as Object); }
		public override int GetHashCode() { return id; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name)
		{
			this.name = name;
			PlayerLoop.Objects.Add(this);
			transform = (Transform)Attach(typeof(Transform));
		}

		// First live object with this name, in creation order.
		public static GameObject Find(string name)
		{
			// Unity's Find skips inactive objects and treats a name containing '/' as a path
			// through the hierarchy; here any live object whose whole name matches is found.
			foreach (GameObject go in PlayerLoop.Objects)
				if (!go.destroyed && go.name == name) return go;
			return null;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = Attach(type);
			if (c is MonoBehaviour mb) PlayerLoop.Added(mb);
			return c;
		}

		internal static GameObject constructing;    // read by Component's constructor
		Component Attach(Type type)
		{
			GameObject before = constructing;
			constructing = this;
			Component c;
			try { c = (Component)Activator.CreateInstance(type, true); }
			finally { constructing = before; }
			c.owner = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T t && !c.destroyed) return t;
			return null;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public void SendMessage(string methodName) { Send(methodName, false, null); }
		public void SendMessage(string methodName, object value) { Send(methodName, true, value); }
		void Send(string methodName, bool hasArg, object value)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed && PlayerLoop.Call(mb, methodName, hasArg, value)) received = true;
			if (!received) PlayerLoop.Print("[log] SendMessage " + methodName + " has no receiver!");
		}

		// Components, then the children, then the object itself.
		internal override void DestroyNow()
		{
			destroyed = true;
			foreach (Transform child in transform.children.ToArray()) Destroy(child.gameObject);
			foreach (Component c in components.ToArray()) c.DestroyNow();
			transform.Detach();
			PlayerLoop.Objects.Remove(this);
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		public Component() { owner = GameObject.constructing; }

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		internal override string GetName() { return owner.name; }
		internal override void SetName(string value) { owner.name = value; }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }

		internal override void DestroyNow()
		{
			if (this is Transform && !owner.destroyed) return;    // Unity refuses to destroy a Transform on its own
			destroyed = true;
			owner.components.Remove(this);
			if (this is MonoBehaviour) PlayerLoop.Removed();
		}
	}

	public class MonoBehaviour : Component
	{
		// Player loop state and the frame methods bound once per component.
		internal bool awoken, started;
		internal Action update, fixedUpdate, onGUI;

		public Coroutine StartCoroutine(IEnumerator routine) { return PlayerLoop.StartCoroutine(this, routine); }
	}
}
