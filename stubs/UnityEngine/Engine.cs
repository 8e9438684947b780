// Stand-in for the engine's player loop: scene loading, message calls by name, coroutines,
// Invoke, destruction at the end of the frame. EngineHost is the host program's handle on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal class Invocation { internal MonoBehaviour owner; internal string method; internal float at; }
		internal class Routine { internal MonoBehaviour owner; internal IEnumerator steps; internal float resumeAt; internal int resumeFrame; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static readonly List<Object> toDestroy = new List<Object>();
		internal static readonly List<string> log = new List<string>();
		internal static bool makingPrefab, inFrame, quit;
		internal static int deferring, frameCount, pendingLevel = -1;

		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<string, MethodInfo[]> s_Methods = new Dictionary<string, MethodInfo[]>();

		static bool IsEngineBase(Type t)
		{
			return t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Component) || t == typeof(Object) || t == typeof(object);
		}

		static MethodInfo[] Methods(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo[] found;
			if (!s_Methods.TryGetValue(key, out found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = type; !IsEngineBase(t); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(Members))
						if (m.Name == name && m.GetParameters().Length <= 1) list.Add(m);
				s_Methods[key] = found = list.ToArray();
			}
			return found;
		}

		/// <summary>
		/// Calls the named method, whatever its access, with the value or with no argument when it
		/// takes none. Returns whether the component has such a method.
		/// </summary>
		internal static bool Send(Component c, string name, object value)
		{
			MethodInfo[] candidates = Methods(c.GetType(), name);
			if (candidates.Length == 0) return false;
			MethodInfo method = candidates[0];
			foreach (MethodInfo m in candidates)
				if (m.GetParameters().Length == (value == null ? 0 : 1)) { method = m; break; }
			object[] args = null;
			ParameterInfo[] parameters = method.GetParameters();
			if (parameters.Length == 1)
			{
				Type type = parameters[0].ParameterType;
				if (value != null && !type.IsInstanceOfType(value)) value = Convert.ChangeType(value, type);
				args = new object[] { value };
			}
			try
			{
				IEnumerator steps = method.Invoke(c, args) as IEnumerator;
				if (steps != null) StartCoroutine((MonoBehaviour)c, steps);
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException);
			}
			return true;
		}

		static void LogException(Exception e)
		{
			string trace = e.StackTrace ?? "";
			int end = trace.IndexOf('\n');
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + (end < 0 ? trace : trace.Substring(0, end)).TrimEnd());
		}

		static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			Routine routine = new Routine { owner = owner, steps = steps };
			if (Step(routine)) routines.Add(routine);
		}

		static bool Step(Routine routine)
		{
			try
			{
				if (!routine.steps.MoveNext()) return false;
			}
			catch (Exception e)
			{
				LogException(e);
				return false;
			}
			// Any yielded value other than WaitForSeconds resumes the next frame here. That
			// includes WaitForEndOfFrame and a nested coroutine, which Unity would wait on.
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.resumeAt = wait == null ? 0 : Time.time + wait.seconds;
			routine.resumeFrame = frameCount + 1;
			return true;
		}

		/// <summary>
		/// Brings the behaviours of this object and its children in line with their state: Awake
		/// the first time the object is active, then OnEnable or OnDisable when that changes.
		/// </summary>
		internal static void Refresh(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c is Behaviour) Refresh((Behaviour)c);
			foreach (Transform child in go.transform.children.ToArray())
				Refresh(child.gameObject);
		}

		internal static void Refresh(Behaviour b)
		{
			GameObject go = b.gameObject;
			bool active = go.activeInHierarchy;
			if (deferring > 0 && active) return;
			if (active && !b.awoken)
			{
				b.awoken = true;
				Send(b, "Awake", null);
			}
			bool live = active && b.m_Enabled && b.awoken && go.components.Contains(b);
			if (live == b.live) return;
			b.live = live;
			Send(b, live ? "OnEnable" : "OnDisable", null);
		}

		internal static void ApplyInspectorDefaults(object target)
		{
			for (Type t = target.GetType(); !IsEngineBase(t); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Members))
				{
					if ((!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) || f.IsDefined(typeof(NonSerializedAttribute), false) || f.GetValue(target) != null) continue;
					Type type = f.FieldType;
					object value = null;
					if (type == typeof(string)) value = "";
					else if (type.IsArray) value = Array.CreateInstance(type.GetElementType(), 0);
					else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) value = Activator.CreateInstance(type);
					else if (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(type))
					{
						value = Activator.CreateInstance(type);
						ApplyInspectorDefaults(value);
					}
					if (value != null) f.SetValue(target, value);
				}
		}

		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy;
			deferring++;
			try
			{
				copy = new GameObject(source.name + "(Clone)");
				copy.tag = source.tag;
				copy.transform.localScale = source.transform.localScale;
				copy.transform.position = position;
				copy.transform.rotation = rotation;
				// Only the object's own components are copied, and their fields are copied
				// shallowly. Arrays and lists stay shared with the original, and child objects are
				// not cloned. Unity clones the whole hierarchy and gives the copy its own
				// serialized arrays.
				for (int i = 1; i < source.components.Count; i++)
				{
					Component from = source.components[i];
					Component to = copy.AddComponent(from.GetType());
					for (Type t = from.GetType(); !IsEngineBase(t); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(Members)) f.SetValue(to, f.GetValue(from));
					if (from is Behaviour) ((Behaviour)to).m_Enabled = ((Behaviour)from).m_Enabled;
				}
			}
			finally
			{
				deferring--;
			}
			Refresh(copy);
			return original is GameObject ? copy : (Object)copy.components[source.components.IndexOf((Component)original)];
		}

		internal static void Destroy(Object obj)
		{
			if (inFrame) { toDestroy.Add(obj); return; }
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component)obj;
				c.gameObject.components.Remove(c);
				if (c is Behaviour) Refresh((Behaviour)c);
				return;
			}
			if (go.destroyed) return;
			foreach (Transform child in go.transform.children.ToArray()) Destroy(child.gameObject);
			go.destroyed = true;
			Refresh(go);
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			objects.Remove(go);
		}

		internal static void LoadLevel(int index)
		{
			if (index < 0 || index >= scenes.Count)
			{
				Debug.LogError("Level " + index + " couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			if (inFrame) { pendingLevel = index; return; }
			foreach (GameObject go in objects.ToArray()) Destroy(go);
			invokes.Clear();
			routines.Clear();
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].Key;
			deferring++;
			try { scenes[index].Value(); }
			finally { deferring--; }
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null) Refresh(go);
		}

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
				foreach (Component c in go.components)
					if (c is MonoBehaviour && ((MonoBehaviour)c).live) list.Add((MonoBehaviour)c);
			return list;
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour b in Live())
				if (b.live && b.started) Send(b, message, null);
		}

		internal static void Frame(float deltaTime)
		{
			inFrame = true;
			frameCount++;
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.NextFrame();
			foreach (MonoBehaviour b in Live())
				if (b.live && !b.started) { b.started = true; Send(b, "Start", null); }
			// OnMouseDown goes only to live GUI elements under the pointer here; Unity also sends
			// it to objects whose collider is clicked.
			if (Input.GetMouseButtonDown(0))
				foreach (GameObject go in objects.ToArray())
				{
					GUIElement element = go.GetComponent<GUIElement>();
					if (element != null && element.live && element.GetScreenRect().Contains(Input.mousePosition))
						go.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
				}
			// FixedUpdate runs exactly once per frame here, with the frame's own delta. Unity runs
			// it zero or more times per frame on a fixed timestep.
			Each("FixedUpdate");
			Each("Update");
			foreach (Invocation call in invokes.ToArray())
				if (Time.time >= call.at)
				{
					invokes.Remove(call);
					if (!call.owner.gameObject.destroyed) Send(call.owner, call.method, null);
				}
			foreach (Routine routine in routines.ToArray())
			{
				if (!routine.owner.gameObject.activeInHierarchy) { routines.Remove(routine); continue; }
				if (frameCount >= routine.resumeFrame && Time.time >= routine.resumeAt && !Step(routine)) routines.Remove(routine);
			}
			Each("LateUpdate");
			GUI.BeginFrame();
			// OnGUI is called once per frame here, whereas Unity calls it several times per frame,
			// once for each layout, repaint and input event.
			foreach (MonoBehaviour b in Live())
				if (b.live && b.started) { GUI.BeginCall(); Send(b, "OnGUI", null); }
			foreach (GameObject go in objects)
			{
				GUIElement element = go.GetComponent<GUIElement>();
				if (element != null && element.live) element.Draw();
			}
			inFrame = false;
			foreach (Object obj in toDestroy.ToArray()) Destroy(obj);
			toDestroy.Clear();
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				LoadLevel(level);
			}
		}
	}

	/// <summary>
	/// The host program's handle on the engine stand-in: the build's scene list, frames, input for
	/// the next frame, what the last frame drew and what was logged, prefabs, and a full reset.
	/// </summary>
	public static class EngineHost
	{
		/// <summary>One thing drawn in the last frame, with its rect in GUI points (top-left origin).</summary>
		public class Drawing
		{
			public string kind, text;
			public Rect rect;
			public GUIStyle style;
			public Color color;
			public override string ToString() { return kind + " \"" + text.Replace("\n", "\\n") + "\" " + rect; }
		}

		public static List<Drawing> Drawn { get { return GUI.drawn; } }
		public static List<string> Log { get { return Engine.log; } }
		public static bool QuitRequested { get { return Engine.quit; } }

		/// <summary>Adds a scene to the build's list; its index is its place in the list.</summary>
		public static void AddScene(string name, Action build)
		{
			Engine.scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		public static void Frame(float deltaTime = 0.02f) { Engine.Frame(deltaTime); }
		public static void Frames(int count, float deltaTime = 0.02f)
		{
			for (int i = 0; i < count; i++) Engine.Frame(deltaTime);
		}

		/// <summary>
		/// A left click at a GUI point (top-left origin) in the next frame. The button comes up in the
		/// frame after, at the same point, unless it is held until Release.
		/// </summary>
		public static void Click(float x, float y, bool hold = false)
		{
			Input.Queue(x, y, true, !hold);
		}

		public static void Release(float x, float y) { Input.Queue(x, y, false, true); }

		/// <summary>The key is down for the next frame and comes up in the frame after.</summary>
		public static void Key(KeyCode key) { Input.pendingKeys.Add(key); }

		/// <summary>The touches of the next frame.</summary>
		public static void Touches(params Touch[] touches) { Input.pendingTouches = touches; }

		/// <summary>An object kept out of the scene: not found, no messages. Instantiate copies it in.</summary>
		public static GameObject Prefab(string name)
		{
			Engine.makingPrefab = true;
			try { return new GameObject(name); }
			finally { Engine.makingPrefab = false; }
		}

		public static void Reset()
		{
			foreach (GameObject go in Engine.objects.ToArray()) Engine.Destroy(go);
			Engine.scenes.Clear();
			Engine.invokes.Clear();
			Engine.routines.Clear();
			Engine.toDestroy.Clear();
			Engine.log.Clear();
			Engine.quit = false;
			Engine.pendingLevel = -1;
			Application.loadedLevel = 0;
			Application.loadedLevelName = "";
			Time.time = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1;
			Input.Clear();
			GUI.drawn.Clear();
			PlayerPrefs.DeleteAll();
		}
	}
}
