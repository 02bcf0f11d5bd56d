// Stand-in for the Unity engine (4.x API): the frame loop, messages, coroutines and scene loads.
// Engine is the host's entry point (the example and the tests drive it); it is not a Unity class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Runs a frame loop for the host over the shared static lists: each Step advances Time, sends
	/// Start, the update messages and OnGUI to the scene's behaviours by reflection, resumes due
	/// coroutines, and then carries out queued destroys and any pending level load; Reset clears
	/// that state and the other stubbed statics between tests.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static string pendingLevel;
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Exceptions thrown by messages and coroutines; the frame goes on, as in Unity.</summary>
		public static readonly List<Exception> errors = new List<Exception>();

		/// <summary>The texts GUI.Label drew in the last frame.</summary>
		public static readonly List<string> guiLabels = new List<string>();

		/// <summary>A GameObject outside the scene: never active, never updated; Instantiate gives live copies.</summary>
		public static GameObject NewPrefab(string name)
		{
			var go = new GameObject(name);
			go.prefab = true;
			return go;
		}

		/// <summary>One frame: time, Start, FixedUpdate, Update, coroutines, LateUpdate, OnGUI, Destroy, level load.</summary>
		public static void Step(float deltaTime = 1f / 60f)
		{
			Time.Advance(deltaTime);
			foreach (var mb in Live())
				if (!mb.started && Runs(mb))
				{
					mb.started = true;
					Invoke(mb, "Start", null);
				}
			// FixedUpdate is sent exactly once per Step, whatever deltaTime is; Unity runs it on
			// its own fixed timestep, so a frame there may have none or several.
			Call("FixedUpdate");
			Call("Update");
			foreach (var co in coroutines.ToList())
			{
				if (co.finished || co.frame == Time.frameCount || (co.waitingFor != null && !co.waitingFor.finished)) continue;
				if (Time.timeDouble + 1e-5 >= co.resumeAt) Advance(co);
			}
			Call("LateUpdate");
			// The renderer draws nothing, but the cameras still hand their image effects a frame.
			foreach (var cam in Find(typeof(Camera), true).Cast<Camera>().Where(c => c.enabled).ToList())
				foreach (var mb in cam.gameObject.components.OfType<MonoBehaviour>().ToList())
					if (mb.started && Runs(mb)) Invoke(mb, "OnRenderImage", new RenderTexture(), new RenderTexture());
			guiLabels.Clear();
			// OnGUI is sent once per frame here; Unity sends it once for each GUI event, so
			// usually several times a frame.
			Call("OnGUI");
			GUI.clicks.Clear();
			Input.EndFrame();
			ProcessDestroys();
			if (pendingLevel != null) LoadPendingLevel();
		}

		public static void Run(float seconds, float deltaTime = 1f / 60f)
		{
			int frames = (int)Math.Ceiling(seconds / deltaTime - 1e-4);
			for (int i = 0; i < frames; i++) Step(deltaTime);
		}

		/// <summary>Empties the scene, the prefs, the clock and the devices for the next test.</summary>
		public static void Reset()
		{
			// Torn down as a scene unload: OnDisable and OnDestroy run, so scripts unsubscribe from static events.
			foreach (var go in objects.Where(g => g.transform.parent == null).ToList()) DestroyNow(go);
			objects.Clear();
			pendingDestroy.Clear();
			coroutines.Clear();
			errors.Clear();
			guiLabels.Clear();
			pendingLevel = null;
			Time.Reset();
			Input.Reset();
			GUI.clicks.Clear();
			PlayerPrefs.DeleteAll();
			Application.Reset();
			Screen.width = 800;
			Screen.height = 600;
			Screen.orientation = ScreenOrientation.LandscapeLeft;
			RenderSettings.ambientLight = Color.gray;
			Random.seed = 0;
		}

		/// <summary>The behaviours of a snapshot of the scene, each object's list copied as it is reached.</summary>
		static IEnumerable<MonoBehaviour> Live() => objects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList());
		static bool Runs(MonoBehaviour mb) => !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;

		static void Call(string message)
		{
			foreach (var mb in Live())
				if (mb.started && Runs(mb)) Invoke(mb, message, null);
		}

		static MethodInfo Message(Type type, string name)
		{
			if (messages.TryGetValue((type, name), out var found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 2);
				if (found != null) break;
			}
			return messages[(type, name)] = found;
		}

		/// <summary>Calls a message by name on the class or its bases; false when it has none.</summary>
		internal static bool Invoke(MonoBehaviour mb, string name, object value, object second = null)
		{
			MethodInfo m = Message(mb.GetType(), name);
			if (m == null) return false;
			int count = m.GetParameters().Length;
			try
			{
				object result = m.Invoke(mb, count == 0 ? null : count == 1 ? new[] { value } : new[] { value, second });
				if (result is IEnumerator routine) mb.StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Fail(e.InnerException);
			}
			return true;
		}

		static void Fail(Exception e)
		{
			errors.Add(e);
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		/// <summary>Awake once the object is active, then OnEnable/OnDisable as it turns on or off.</summary>
		internal static void Refresh(MonoBehaviour mb)
		{
			if (mb.destroyed) return;
			bool active = mb.gameObject.activeInHierarchy;
			if (!active) StopCoroutines(c => c.owner == mb);
			if (active && !mb.awoken)
			{
				mb.awoken = true;
				Invoke(mb, "Awake", null);
			}
			if (active && mb.enabled && !mb.onEnableCalled && !mb.destroyed)
			{
				mb.onEnableCalled = true;
				Invoke(mb, "OnEnable", null);
			}
			else if ((!active || !mb.enabled) && mb.onEnableCalled)
			{
				mb.onEnableCalled = false;
				Invoke(mb, "OnDisable", null);
			}
		}

		internal static void RefreshHierarchy(GameObject go)
		{
			foreach (var mb in go.components.OfType<MonoBehaviour>().ToList()) Refresh(mb);
			foreach (var child in go.transform.children.ToList()) RefreshHierarchy(child.gameObject);
		}

		internal static void StopCoroutines(Predicate<Coroutine> match)
		{
			foreach (var co in coroutines.Where(c => match(c))) co.finished = true;
			coroutines.RemoveAll(match);
		}

		/// <summary>Runs a coroutine to its next yield and decides when it resumes.</summary>
		internal static void Advance(Coroutine co)
		{
			co.frame = Time.frameCount;
			co.waitingFor = null;
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { Fail(e); more = false; }
			if (!more)
			{
				co.finished = true;
				coroutines.Remove(co);
				return;
			}
			object current = co.routine.Current;
			co.resumeAt = current is WaitForSeconds w ? Time.timeDouble + w.seconds : 0;
			co.waitingFor = current as Coroutine;
		}

		internal static Object[] Find(Type type, bool activeOnly)
		{
			var found = objects.Where(g => !g.destroyed && (!activeOnly || g.activeInHierarchy))
				.SelectMany(g => type == typeof(GameObject) ? new Object[] { g } : g.components.Where(c => type.IsInstanceOfType(c) && !c.destroyed).Cast<Object>())
				.ToList();
			var array = (Object[])Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) array[i] = found[i];
			return array;
		}

		static void ProcessDestroys()
		{
			while (pendingDestroy.Count > 0)
			{
				var batch = pendingDestroy.Distinct().ToList();
				pendingDestroy.Clear();
				foreach (var obj in batch) DestroyNow(obj);
			}
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
				foreach (var c in go.components.ToList()) DestroyNow(c);
				go.destroyed = true;
				go.transform.parent?.children.Remove(go.transform);
				objects.Remove(go);
				return;
			}
			var comp = (Component)obj;
			if (comp is MonoBehaviour mb)
			{
				StopCoroutines(c => c.owner == mb);
				if (mb.onEnableCalled) Invoke(mb, "OnDisable", null);
				if (mb.awoken) Invoke(mb, "OnDestroy", null);
			}
			comp.destroyed = true;
			if (!(comp is Transform)) comp.gameObject.components.Remove(comp);
		}

		static void LoadPendingLevel()
		{
			string level = pendingLevel;
			pendingLevel = null;
			foreach (var go in objects.Where(g => g.transform.parent == null && !g.keepOnLoad).ToList()) DestroyNow(go);
			Application.loadedLevelName = level;
			Time.levelLoadTime = Time.timeDouble;
		}

		/// <summary>Copies a GameObject with its components and children; references inside the copy point into it.</summary>
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, map);
			copy.name = source.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			foreach (var pair in map.ToList())
				if (pair.Value is Component c && !(c is Transform))
					for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
						foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (f.GetValue(c) is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(c, mapped);
			copy.activeSelfValue = source.activeSelfValue;
			RefreshHierarchy(copy);
			return original is GameObject ? copy : map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			// The root stays inactive until the copy is complete, so no Awake sees a half-made copy.
			var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, activeSelfValue = map.Count > 0 && source.activeSelfValue };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (var c in source.components.Skip(1))
			{
				var clone = (Component)c.CloneMember();
				clone.gameObject = copy;
				if (clone is MonoBehaviour mb) mb.awoken = mb.started = mb.onEnableCalled = false;
				copy.components.Add(clone);
				map[c] = clone;
			}
			foreach (var child in source.transform.children.ToList())
			{
				GameObject childCopy = CloneTree(child.gameObject, map);
				childCopy.transform.parent = copy.transform;
				childCopy.transform.localPosition = child.localPosition;
				childCopy.transform.localRotation = child.localRotation;
			}
			return copy;
		}

		static object CloneMember(this Object o) => typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, null);
	}

	public static class Time
	{
		internal static double timeDouble, levelLoadTime, realTime;
		public static float time => (float)timeDouble;
		public static float deltaTime { get; private set; }
		public static float timeScale { get; set; } = 1f;
		public static float timeSinceLevelLoad => (float)(timeDouble - levelLoadTime);
		public static int frameCount { get; private set; }

		internal static void Advance(float dt)
		{
			frameCount++;
			realTime += dt;
			deltaTime = dt * timeScale;
			timeDouble += deltaTime;
		}

		internal static void Reset()
		{
			timeDouble = levelLoadTime = realTime = 0;
			deltaTime = 0;
			timeScale = 1f;
			frameCount = 0;
		}
	}

	public enum KeyCode { None, LeftShift, RightShift }

	/// <summary>The device: values are set by the host's part (Set*, Press*) and read by the scripts.</summary>
	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static readonly HashSet<string> buttonsDown = new HashSet<string>();
		static readonly HashSet<int> mouseDown = new HashSet<int>();
		static bool resetThisFrame;

		public static Vector3 mousePosition { get; set; }
		public static float GetAxis(string axisName) => !resetThisFrame && axes.TryGetValue(axisName, out float v) ? v : 0f;
		/// <summary>
		/// Gives the same value as GetAxis; in Unity GetAxis smooths keyboard input while
		/// GetAxisRaw gives the unsmoothed value.
		/// </summary>
		public static float GetAxisRaw(string axisName) => GetAxis(axisName);
		public static bool GetButtonDown(string buttonName) => !resetThisFrame && buttonsDown.Contains(buttonName);
		public static bool GetKey(KeyCode key) => !resetThisFrame && keys.Contains(key);
		public static bool GetMouseButtonDown(int button) => !resetThisFrame && mouseDown.Contains(button);
		/// <summary>All input reads as zero for the rest of this frame.</summary>
		public static void ResetInputAxes() => resetThisFrame = true;

		public static void SetAxis(string axisName, float value) => axes[axisName] = value;
		public static void SetKey(KeyCode key, bool down) { if (down) keys.Add(key); else keys.Remove(key); }
		/// <summary>Down for the next frame only.</summary>
		public static void PressButton(string buttonName) => buttonsDown.Add(buttonName);
		public static void PressMouseButton(int button) => mouseDown.Add(button);

		internal static void EndFrame()
		{
			resetThisFrame = false;
			buttonsDown.Clear();
			mouseDown.Clear();
		}

		internal static void Reset()
		{
			EndFrame();
			axes.Clear();
			keys.Clear();
			mousePosition = Vector3.zero;
		}
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

	public static class Screen
	{
		public static int width { get; set; } = 800;
		public static int height { get; set; } = 600;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
	}

	public enum RuntimePlatform
	{
		WindowsPlayer, WindowsWebPlayer, WindowsEditor, IPhonePlayer, Android,
		MetroPlayerX86, MetroPlayerX64, MetroPlayerARM, WP8Player, BB10Player
	}

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
		Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean,
		Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
		Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Unknown
	}

	public static class Application
	{
		public static RuntimePlatform platform { get; set; }
		public static SystemLanguage systemLanguage { get; set; }
		public static string loadedLevelName { get; internal set; }
		/// <summary>Recorded calls: the process never ends and no page opens.</summary>
		public static bool hasQuit { get; private set; }
		public static readonly List<string> openedURLs = new List<string>();

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name) => Engine.pendingLevel = name;
		public static void OpenURL(string url) => openedURLs.Add(url);
		public static void Quit() => hasQuit = true;

		internal static void Reset()
		{
			platform = RuntimePlatform.WindowsPlayer;
			systemLanguage = SystemLanguage.English;
			loadedLevelName = "";
			hasQuit = false;
			openedURLs.Clear();
		}
	}

	/// <summary>Kept in memory.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0f) => prefs.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
		public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetFloat(string key, float value) => prefs[key] = value;
		public static void SetString(string key, string value) => prefs[key] = value;
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static void DeleteAll() => prefs.Clear();
		/// <summary>
		/// Does nothing, as the prefs live only in memory and are lost when the process ends; Unity
		/// writes them to disk.
		/// </summary>
		public static void Save() { }
	}

	/// <summary>Writes to the error stream, as Unity's console sits beside the game.</summary>
	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
		public static void Log(object message, Object context) => Log(message);
		public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + message);
		public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
		public static void LogError(object message, Object context) => LogError(message);
		/// <summary>
		/// Draws nothing; Unity draws the ray in the editor's Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Resources
	{
		/// <summary>Inactive objects too.</summary>
		public static Object[] FindObjectsOfTypeAll(Type type) => Engine.Find(type, false);
	}

	public static class RenderSettings
	{
		public static Color ambientLight { get; set; } = Color.gray;
	}

	public static class GUI
	{
		internal static readonly List<string> clicks = new List<string>();

		/// <summary>The host's part: the next GUI.Button with this caption returns true.</summary>
		public static void Click(string caption) => clicks.Add(caption);

		/// <summary>
		/// Draws nothing and ignores the rect, only recording the text; Unity draws the label on
		/// screen.
		/// </summary>
		public static void Label(Rect position, string text) => Engine.guiLabels.Add(text);
		/// <summary>
		/// Ignores the rect and consumes one queued caption; captions still queued at the end of
		/// the frame are dropped. Unity returns true when the user clicks inside the button's area.
		/// </summary>
		public static bool Button(Rect position, string text) => clicks.Remove(text);
	}
}
