// Stand-in for Unity's player loop: EngineLoop (driven by the host), Time, Input and KeyCode.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public static class EngineLoop
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static string DataPath { set { Application.persistentDataPath = value; PlayerPrefs.Reset(); } }
		public static IEnumerable<GameObject> SceneRoots { get { return roots.ToArray(); } }

		/// <summary>
		/// A frame here is only Start, Update and LateUpdate over the behaviours live when it
		/// began, then the queued destroys, while Unity's frame also runs FixedUpdate and physics.
		/// </summary>
		public static void Step(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			var live = new List<Behaviour>();
			foreach (GameObject root in roots.ToArray()) CollectLive(root, live);
			foreach (Behaviour b in live)
				if (!b.started && b.isActiveAndEnabled && !b.destroyed) { b.started = true; Send(b, "Start"); }
			foreach (Behaviour b in live)
				if (b.started && b.isActiveAndEnabled && !b.destroyed) Send(b, "Update");
			foreach (Behaviour b in live)
				if (b.started && b.isActiveAndEnabled && !b.destroyed) Send(b, "LateUpdate");
			FlushDestroy();
			Input.EndFrame();
		}

		public static void SetMouse(Vector3 position) { Input.mousePosition = position; }
		public static void MouseDown() { Input.down = true; }
		public static void MouseUp() { Input.up = true; }
		public static void KeyDown(KeyCode key) { Input.keys.Add(key); }

		public static void Click(GameObject go)
		{
			if (!go || !go.activeInHierarchy) return;
			var data = new PointerEventData(null);
			GameObject target = go;
			while (target != null && Handlers<IPointerClickHandler>(target).Count == 0)
				target = target.transform.parent != null ? target.transform.parent.gameObject : null;
			if (target == null) return;
			foreach (IPointerClickHandler h in Handlers<IPointerClickHandler>(target)) Guard(() => h.OnPointerClick(data));
		}

		public static void Quit()
		{
			var all = new List<Component>();
			foreach (GameObject root in roots.ToArray()) all.AddRange(root.GetComponentsInChildren<Component>(true));
			foreach (Component c in all)
				if (c.awoken && !c.destroyed) Send(c, "OnApplicationQuit");
			PlayerPrefs.Save();
		}

		static List<T> Handlers<T>(GameObject go)
		{
			var list = new List<T>();
			foreach (Component c in go.components)
				if (c is T t && !c.destroyed && (!(c is Behaviour b) || b.isActiveAndEnabled)) list.Add(t);
			return list;
		}

		static void Guard(Action a)
		{
			try { a(); }
			catch (Exception e) { Debug.LogException(e); }
		}

		static void CollectLive(GameObject g, List<Behaviour> live)
		{
			if (!g.activeSelf || g.destroyed) return;
			foreach (Component c in g.components)
				if (c is Behaviour b && !c.destroyed) live.Add(b);
			foreach (Transform child in g.tf.children.ToArray()) CollectLive(child.go, live);
		}

		internal static void Send(object target, string name)
		{
			Type type = target.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo m))
			{
				for (Type t = type; m == null && t != null && t != typeof(Object); t = t.BaseType)
					m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[(type, name)] = m;
			}
			if (m == null) return;
			try { m.Invoke(target, null); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
		}

		internal static void Activate(GameObject g)
		{
			foreach (Component c in g.components.ToArray())
			{
				if (c.destroyed || !g.activeInHierarchy) continue;
				if (!c.awoken) { c.awoken = true; Send(c, "Awake"); }
				if (c is Behaviour && !c.onEnabled && !c.destroyed && g.activeInHierarchy) { c.onEnabled = true; Send(c, "OnEnable"); }
			}
			foreach (Transform child in g.tf.children.ToArray())
				if (child.go.activeSelf && g.activeInHierarchy) Activate(child.go);
		}

		internal static void Deactivate(GameObject g)
		{
			foreach (Component c in g.components.ToArray())
				if (c.onEnabled) { c.onEnabled = false; Send(c, "OnDisable"); }
			foreach (Transform child in g.tf.children.ToArray())
				if (child.go.activeSelf) Deactivate(child.go);
		}

		static void FlushDestroy()
		{
			while (pendingDestroy.Count > 0)
			{
				Object[] batch = pendingDestroy.ToArray();
				pendingDestroy.Clear();
				foreach (Object o in batch) DestroyNow(o);
			}
		}

		internal static void DestroyNow(Object o)
		{
			if (!o) return;
			if (o is GameObject g)
			{
				bool scene = g.inScene;
				if (scene && g.activeInHierarchy) Deactivate(g);
				Transform t = g.tf;
				if (t.parentTf != null) t.parentTf.children.Remove(t);
				else roots.Remove(g);
				Kill(g, scene);
			}
			else if (o is Component c)
			{
				// A Transform is left in place without a word here, while Unity also keeps it but
				// logs an error.
				if (c is Transform) return;
				if (c.onEnabled) { c.onEnabled = false; Send(c, "OnDisable"); }
				if (c.awoken) Send(c, "OnDestroy");
				c.go.components.Remove(c);
				c.destroyed = true;
			}
			else o.destroyed = true;
		}

		static void Kill(GameObject g, bool scene)
		{
			foreach (Transform child in g.tf.children.ToArray()) Kill(child.go, scene);
			foreach (Component c in g.components.ToArray())
			{
				if (scene && c.awoken && !c.destroyed) Send(c, "OnDestroy");
				c.destroyed = true;
			}
			g.destroyed = true;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Input
	{
		internal static bool down, up;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; internal set; }

		/// <summary>
		/// Only button 0 is tracked, so any other button never reads as pressed, while Unity also
		/// reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

		internal static void EndFrame() { down = up = false; keys.Clear(); }
	}

	public enum KeyCode
	{
		Escape = 27
	}
}
