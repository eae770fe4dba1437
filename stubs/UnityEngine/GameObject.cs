// Stand-in for Unity: GameObject (activity, components, Find).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal Transform tf;
		internal bool asset;
		bool _activeSelf = true;

		public GameObject(string name, params Type[] components) : this(name, false)
		{
			EngineLoop.roots.Add(this);
			if (components != null)
				foreach (Type t in components) AddComponent(t);
		}

		internal GameObject(string name, bool asset)
		{
			this.name = name;
			this.asset = asset;
			tf = new Transform();
			tf.go = this;
			this.components.Add(tf);
		}

		public Transform transform { get { return tf; } }
		public bool activeSelf { get { return _activeSelf; } }
		public bool activeInHierarchy { get { return _activeSelf && (tf.parentTf == null || tf.parentTf.go.activeInHierarchy); } }

		internal bool inScene
		{
			get
			{
				Transform t = tf;
				while (t.parentTf != null) t = t.parentTf;
				return !t.go.asset && !t.go.destroyed;
			}
		}

		public void SetActive(bool value)
		{
			if (_activeSelf == value) return;
			bool was = activeInHierarchy;
			_activeSelf = value;
			if (!inScene) return;
			bool now = activeInHierarchy;
			if (!was && now) EngineLoop.Activate(this);
			else if (was && !now) EngineLoop.Deactivate(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		// Calls the method on every behaviour here; "Start" then counts as run, so the loop does not run it again.
		public void SendMessage(string methodName)
		{
			foreach (Component c in components.ToArray())
			{
				if (!(c is Behaviour b)) continue;
				if (methodName == "Start") b.started = true;
				// A behaviour without the method is skipped in silence, and only parameterless
				// methods are found, while Unity's SendMessage by default logs an error when no
				// receiver has the method.
				EngineLoop.Send(b, methodName);
			}
		}

		public Component AddComponent(Type type)
		{
			if (typeof(Transform).IsAssignableFrom(type))
			{
				if (type == typeof(RectTransform)) MakeRect();
				return tf;
			}
			if (typeof(UI.Graphic).IsAssignableFrom(type) || typeof(UI.ScrollRect).IsAssignableFrom(type) || type == typeof(Canvas))
				MakeRect();
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (inScene && activeInHierarchy)
			{
				c.awoken = true;
				EngineLoop.Send(c, "Awake");
				if (c is Behaviour && !c.destroyed && !c.onEnabled) { c.onEnabled = true; EngineLoop.Send(c, "OnEnable"); }
			}
			return c;
		}

		void MakeRect()
		{
			if (tf is RectTransform) return;
			var r = new RectTransform();
			r.go = this;
			r.localPosition = tf.localPosition;
			r.localRotation = tf.localRotation;
			r.localScale = tf.localScale;
			r.parentTf = tf.parentTf;
			r.children = tf.children;
			foreach (Transform c in r.children) c.parentTf = r;
			if (r.parentTf != null) r.parentTf.children[r.parentTf.children.IndexOf(tf)] = r;
			components[0] = r;
			tf.destroyed = true;
			tf = r;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t && !c.destroyed) return t;
			return default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var list = new List<T>();
			Collect(this, includeInactive, list);
			return list.ToArray();
		}

		static void Collect<T>(GameObject g, bool includeInactive, List<T> list)
		{
			if (!includeInactive && !g.activeInHierarchy) return;
			foreach (Component c in g.components)
				if (c is T t && !c.destroyed) list.Add(t);
			foreach (Transform child in g.tf.children)
				Collect(child.go, includeInactive, list);
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject root in EngineLoop.roots.ToArray())
			{
				if (!root.activeInHierarchy) continue;
				if (name.Contains("/"))
				{
					string path = name.TrimStart('/');
					int slash = path.IndexOf('/');
					if (root.name != path.Substring(0, slash)) continue;
					Transform t = root.tf.Find(path.Substring(slash + 1));
					if (t != null && t.go.activeInHierarchy) return t.go;
					continue;
				}
				GameObject found = FindActive(root, name);
				if (found != null) return found;
			}
			return null;
		}

		static GameObject FindActive(GameObject g, string name)
		{
			if (!g.activeSelf) return null;
			if (g.name == name) return g;
			foreach (Transform child in g.tf.children)
			{
				GameObject found = FindActive(child.go, name);
				if (found != null) return found;
			}
			return null;
		}
	}
}
