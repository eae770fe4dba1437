// Stand-in for Unity: Object, Component, Behaviour, MonoBehaviour, ScriptableObject, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Instantiate copies a GameObject tree with MemberwiseClone and then repoints fields that
	/// refer into the copied tree. This copies every field, private and non-serialized ones
	/// included, and leaves other reference fields shared with the original. Unity instead copies
	/// only serialized fields and gives serializable class fields their own copies.
	/// </summary>
	public class Object
	{
		static int lastId;
		internal bool destroyed;
		int id = ++lastId;
		string _name = "";

		public virtual string name { get { return _name; } set { _name = value; } }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool an = !a, bn = !b;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && !this; }
		public override int GetHashCode() { return id; }

		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent); }

		public static void Destroy(Object obj) { if (obj) EngineLoop.pendingDestroy.Add(obj); }
		public static void DestroyImmediate(Object obj) { EngineLoop.DestroyNow(obj); }
		/// <summary>
		/// This is empty here, so nothing marks the object. In Unity it keeps the object alive
		/// across scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { }

		static Object Clone(Object original, Transform parent)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CloneTree(source, map);
			foreach (Object o in map.Values)
				if (o is Component c) Remap(c, map);
			copy.name = source.name + "(Clone)";
			Transform t = copy.transform;
			if (parent == null)
				EngineLoop.roots.Add(copy);
			else
			{
				t.parentTf = parent;
				parent.children.Add(t);
			}
			if (copy.activeInHierarchy && copy.inScene) EngineLoop.Activate(copy);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject go = (GameObject)src.MemberwiseClone();
			go.id = ++lastId;
			go.asset = false;
			go.components = new List<Component>();
			map[src] = go;
			foreach (Component c in src.components)
			{
				Component cc = (Component)c.MemberwiseClone();
				cc.id = ++lastId;
				cc.go = go;
				cc.awoken = cc.started = cc.onEnabled = false;
				go.components.Add(cc);
				map[c] = cc;
			}
			Transform t = go.tf = (Transform)map[src.tf];
			t.children = new List<Transform>();
			t.parentTf = null;
			foreach (Transform child in src.transform.children)
			{
				GameObject cg = CloneTree(child.gameObject, map);
				cg.transform.parentTf = t;
				t.children.Add(cg.transform);
			}
			return go;
		}

		static readonly Dictionary<Type, List<FieldInfo>> fieldCache = new Dictionary<Type, List<FieldInfo>>();

		/// <summary>
		/// Event fields get a new empty event, which drops the persistent listeners that Unity
		/// copies on instantiation.
		/// </summary>
		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			Type type = c.GetType();
			if (!fieldCache.TryGetValue(type, out List<FieldInfo> fields))
			{
				fields = new List<FieldInfo>();
				for (Type t = type; t != typeof(Component) && t != null; t = t.BaseType)
					if (t != typeof(Transform) && t != typeof(RectTransform))
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (!f.FieldType.IsValueType) fields.Add(f);
				fieldCache[type] = fields;
			}
			foreach (FieldInfo f in fields)
			{
				object v = f.GetValue(c);
				if (v == null) continue;
				if (v is Object o)
				{
					if (map.TryGetValue(o, out Object n)) f.SetValue(c, n);
				}
				else if (v is Events.UnityEventBase)
					f.SetValue(c, Activator.CreateInstance(v.GetType()));
				else if (v is Array arr)
				{
					Array na = (Array)arr.Clone();
					for (int i = 0; i < na.Length; i++)
						if (na.GetValue(i) is Object e && map.TryGetValue(e, out Object ne)) na.SetValue(ne, i);
					f.SetValue(c, na);
				}
				else if (v is IList list && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
				{
					IList nl = (IList)Activator.CreateInstance(v.GetType());
					foreach (object e in list) nl.Add(e is Object eo && map.TryGetValue(eo, out Object ne) ? ne : e);
					f.SetValue(c, nl);
				}
			}
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started, onEnabled;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }
	}

	public class Behaviour : Component
	{
		public bool isActiveAndEnabled { get { return go != null && go.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(Type type)
		{
			var so = (ScriptableObject)Activator.CreateInstance(type, true);
			EngineLoop.Send(so, "Awake");
			EngineLoop.Send(so, "OnEnable");
			return so;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }
}
