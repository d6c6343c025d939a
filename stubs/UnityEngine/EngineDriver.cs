// Stand-in for the Unity engine (not rebuilt): the world's frame loop and messages (World), and EngineDriver, the host's driving surface
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	// For the host (the Player) and the tests only: runs frames and plays the mouse and keyboard.
	public static class EngineDriver
	{
		public static Vector3 MousePosition { get; set; }
		public static bool QuitRequested { get; internal set; }
		public static Collider RaycastTarget { get; set; }

		public static void Reset() { World.Reset(); }
		public static void Step() { World.Step(); }
		public static void RunFrames(int n) { for (int i = 0; i < n; i++) World.Step(); }
		public static void RunSeconds(float seconds) { RunFrames(Mathf.Max(1, Mathf.CeilToInt(seconds / Time.Step - 0.001f))); }

		// Sends OnApplicationQuit to every component; the Player calls it when it ends.
		public static void Quit() { World.SendToAll("OnApplicationQuit"); }

		public static GameObject FindAnywhere(string nameOrPath) { return World.Find(nameOrPath, true); }

		public static void PressKey(KeyCode key) { Input.keysPending.Add(key); }

		// Mouse over nothing (null) or over go's collider: OnMouseExit to the one left, OnMouseEnter to the new one.
		public static void Hover(GameObject go)
		{
			if (World.hovered == go && go != null) return;
			if (World.hovered != null) World.SendMouse(World.hovered, "OnMouseExit");
			World.hovered = go;
			if (go != null) World.SendMouse(go, "OnMouseEnter");
		}

		public static void Click(GameObject go)
		{
			if (go != null && go.collider != null && !go.collider.enabled) return; // no mouse messages over a disabled collider
			Hover(go);
			Press(go);
			World.Step();
			Release(go);
		}

		public static void Drag(GameObject go, Vector3 toMousePosition, int frames)
		{
			Hover(go);
			Press(go);
			Vector3 from = MousePosition;
			for (int i = 1; i <= frames; i++)
			{
				MousePosition = Vector3.Lerp(from, toMousePosition, (float)i / frames);
				World.Step();
			}
			Release(go);
		}

		static void Press(GameObject go)
		{
			Input.buttons[0] = true;
			World.pressed = go;
			World.SendMouse(go, "OnMouseDown");
		}

		static void Release(GameObject go)
		{
			Input.buttons[0] = false;
			World.pressed = null;
			World.SendMouse(go, "OnMouseUp");
			if (World.hovered == go) World.SendMouse(go, "OnMouseUpAsButton");
		}
	}

	internal static class World
	{
		internal class PendingDestroy { public Object obj; public double time; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<PendingDestroy> pendingDestroys = new List<PendingDestroy>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static GameObject hovered, pressed, constructingOwner;

		internal static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			objects.Clear();
			pendingDestroys.Clear();
			coroutines.Clear();
			hovered = pressed = null;
			Time.scale = 1f;
			Time.deltaTime = 0f;
			Time.now = Time.realNow = 0.0;
			Time.frameCount = 0;
			Input.Clear();
			EngineDriver.MousePosition = Vector3.zero;
			EngineDriver.QuitRequested = false;
			EngineDriver.RaycastTarget = null;
			Screen.Reset();
			RenderTexture.active = null;
			Application.loadedLevel = 0;
			Application.loadedLevelName = Application.LevelName(0);
			Application.pendingLevel = -1;
		}

		internal static Component Create(Type type, GameObject owner)
		{
			constructingOwner = owner;
			try { return (Component)Activator.CreateInstance(type, true); }
			finally { constructingOwner = null; }
		}

		// ---- messages, found by name on the type and its bases, whatever their access ----

		static readonly Dictionary<Type, Dictionary<string, List<MethodInfo>>> methodCache = new Dictionary<Type, Dictionary<string, List<MethodInfo>>>();

		// The methods so named with no or one parameter, most derived first.
		static List<MethodInfo> FindMethods(Type type, string name)
		{
			Dictionary<string, List<MethodInfo>> byName;
			if (!methodCache.TryGetValue(type, out byName)) methodCache[type] = byName = new Dictionary<string, List<MethodInfo>>();
			List<MethodInfo> found;
			if (byName.TryGetValue(name, out found)) return found;
			found = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length <= 1 && !mi.IsGenericMethodDefinition) found.Add(mi);
			return byName[name] = found;
		}

		internal static bool HasMethod(MonoBehaviour mb, string name) { return FindMethods(mb.GetType(), name).Count > 0; }

		// Calls the message (the one-parameter form when given an argument it takes); returns what it returned.
		// A game exception is logged and the frame goes on.
		internal static object Call(MonoBehaviour mb, string name, object arg)
		{
			List<MethodInfo> methods = FindMethods(mb.GetType(), name);
			if (methods.Count == 0) return null;
			MethodInfo m = methods.Find(mi => mi.GetParameters().Length == 1 && arg != null && mi.GetParameters()[0].ParameterType.IsInstanceOfType(arg))
				?? methods.Find(mi => mi.GetParameters().Length == 0) ?? methods[0];
			object result;
			try
			{
				result = m.Invoke(mb, m.GetParameters().Length == 0 ? null : new object[] { arg });
			}
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException.ToString()); return null; }
			catch (ArgumentException e) { Debug.LogError("Failed to call function " + name + " of class " + mb.GetType().Name + ": " + e.Message); return null; }
			// Any message that returns an IEnumerator is started as a coroutine here, Awake and
			// Update included. Unity does not allow Awake or Update to be coroutines.
			if (result is IEnumerator && mb.gameObject.activeInHierarchy) return mb.StartCoroutine((IEnumerator)result);
			return result;
		}

		internal static bool Send(GameObject go, string name, object arg, bool enabledOnly)
		{
			if (go == null || !go.activeInHierarchy) return false;
			bool any = false;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed || (enabledOnly && !mb.enabled) || !HasMethod(mb, name)) continue;
				any = true;
				Call(mb, name, arg);
			}
			return any;
		}

		internal static void SendMouse(GameObject go, string name) { if (go) Send(go, name, null, true); }

		internal static void SendToAll(string name)
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (!mb.destroyed && HasMethod(mb, name)) Call(mb, name, null);
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components)
					if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			return list;
		}

		// ---- activation ----

		internal static void Activate(MonoBehaviour mb)
		{
			if (!mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake", null);
			}
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Enable(mb);
		}

		internal static void Enable(MonoBehaviour mb)
		{
			if (mb.running) return;
			mb.running = true;
			Call(mb, "OnEnable", null);
		}

		internal static void Disable(MonoBehaviour mb)
		{
			if (!mb.running) return;
			mb.running = false;
			Call(mb, "OnDisable", null);
		}

		// go's active-in-hierarchy state changed: tell its behaviours and those of its active children.
		internal static void Propagate(GameObject go, bool nowActive)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed || go.activeInHierarchy != nowActive) continue;
				if (nowActive) Activate(mb);
				else
				{
					Disable(mb);
					mb.StopAllCoroutines();
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) Propagate(child.gameObject, nowActive);
		}

		// ---- the frame ----

		internal static void Step()
		{
			Time.frameCount++;
			// Each frame moves game time by exactly Time.Step times Time.scale, whatever real time
			// has passed. Unity's deltaTime is the measured length of the previous frame.
			Time.deltaTime = Time.Step * Time.scale;
			Time.now += Time.deltaTime;
			Time.realNow += Time.Step;
			Input.keysDown.Clear();
			Input.keysDown.UnionWith(Input.keysPending);
			Input.keysPending.Clear();

			List<MonoBehaviour> all = Behaviours();
			foreach (MonoBehaviour mb in all)
				if (!mb.destroyed && mb.running && !mb.started)
				{
					mb.started = true;
					Call(mb, "Start", null);
				}
			// Step keeps the hovered object that Hover or Click set and does not look for the
			// collider under MousePosition. Unity does that lookup each frame before sending
			// OnMouseEnter, OnMouseOver and OnMouseExit.
			if (hovered) SendMouse(hovered, "OnMouseOver");
			if (pressed) SendMouse(pressed, "OnMouseDrag");
			all = Behaviours();
			foreach (MonoBehaviour mb in all)
				if (!mb.destroyed && mb.running && mb.started) Call(mb, "Update", null);

			foreach (Coroutine c in coroutines.ToArray())
				if (c.Ready && !c.owner.destroyed) c.Advance();

			foreach (MonoBehaviour mb in all)
				if (!mb.destroyed && mb.running && mb.started) Call(mb, "LateUpdate", null);

			foreach (Coroutine c in coroutines.ToArray())
				if (c.AtEndOfFrame && !c.done && !c.owner.destroyed) c.Advance();
			coroutines.RemoveAll(c => c.done || c.owner.destroyed);
			foreach (PendingDestroy d in pendingDestroys.ToArray())
				if (d.time <= Time.now + 1e-5)
				{
					pendingDestroys.Remove(d);
					DestroyNow(d.obj);
				}
			if (Application.pendingLevel >= 0) LoadPendingLevel();
		}

		static void LoadPendingLevel()
		{
			int level = Application.pendingLevel;
			Application.pendingLevel = -1;
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null && !go.dontDestroyOnLoad) DestroyNow(go);
			Application.loadedLevel = level;
			Application.loadedLevelName = Application.LevelName(level);
			Debug.Log("Application.LoadLevel(" + level + "): no scene file exists; only the objects kept with DontDestroyOnLoad remain.");
			foreach (MonoBehaviour mb in Behaviours())
				if (!mb.destroyed && mb.gameObject.activeInHierarchy && HasMethod(mb, "OnLevelWasLoaded")) Call(mb, "OnLevelWasLoaded", level);
		}

		// ---- destruction ----

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray()) DestroyComponent(c);
				go.destroyed = true;
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				objects.Remove(go);
				if (hovered == go) hovered = null;
				if (pressed == go) pressed = null;
			}
			else if (obj is Transform) Debug.LogError("Destroying the transform component is not allowed.");
			else if (obj is Component)
			{
				DestroyComponent((Component)obj);
				((Component)obj).gameObject.components.Remove((Component)obj);
			}
			else obj.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && !mb.destroyed)
			{
				Disable(mb);
				mb.StopAllCoroutines();
				if (mb.awoken) Call(mb, "OnDestroy", null);
			}
			c.destroyed = true;
		}

		// ---- finding ----

		// By name, or by "a/b" (any object so named under such parents) or "/Root/child" (from a root) path.
		internal static GameObject Find(string path, bool includeInactive)
		{
			bool rooted = path.StartsWith("/");
			string[] parts = path.Trim('/').Split('/');
			foreach (GameObject go in objects)
			{
				if (go.destroyed || (!includeInactive && !go.activeInHierarchy) || go.name != parts[parts.Length - 1]) continue;
				Transform t = go.transform;
				int i = parts.Length - 1;
				while (i > 0 && t.parent != null && t.parent.name == parts[i - 1]) { t = t.parent; i--; }
				if (i == 0 && (!rooted || t.parent == null)) return go;
			}
			return null;
		}
	}
}
