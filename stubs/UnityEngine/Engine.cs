// Stand-in for the Unity engine's player loop: the objects of the scene, their lifecycle messages
// (found by name, whatever their access), coroutines, Invoke, Destroy, levels and Instantiate.
// A host (the start, or a test) registers a builder for each level and calls Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal float resumeAt;
		internal int steppedFrame;
		internal bool done;
	}

	public class YieldInstruction { }
	public class WaitForEndOfFrame : YieldInstruction { }
	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal int level;
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}

	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> live = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
		static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
		static readonly List<Action> later = new List<Action>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static AsyncOperation loading;
		static int pendingLevel = -1;
		static bool building;

		/// <summary>Exceptions thrown by the game's message methods, as the engine writes them out.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();
		public static int LoadedLevel { get; private set; }
		public static bool QuitRequested { get; internal set; }

		/// <summary>Destroys every object (with its messages) and forgets the builders and timers: a fresh engine.</summary>
		public static void Reset()
		{
			foreach (var go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null) DestroyNow(go);
			objects.Clear(); live.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear(); later.Clear();
			builders.Clear(); Errors.Clear();
			loading = null; pendingLevel = -1; building = false; QuitRequested = false; LoadedLevel = 0;
			Time.Reset();
			Input.Reset();
			Physics.Reset();
			Random.InitState(1);
		}

		public static void RegisterLevel(int level, Action builder) { builders[level] = builder; }

		/// <summary>Marks a built object as a prefab: kept out of the scene until Instantiate copies it.</summary>
		public static GameObject Prefab(GameObject go)
		{
			go.prefab = true;
			return go;
		}

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static void Check(Object o)
		{
			if (o.destroyed || (o is Component c && c.go.destroyed))
				throw new MissingReferenceException("The object of type '" + o.GetType().Name + "' has been destroyed but you are still trying to access it.");
		}

		// ---- lifecycle ----

		internal static MethodInfo FindMethod(Type type, string name, int parameters)
		{
			var key = (type, name, parameters);
			if (!methods.TryGetValue(key, out var found))
			{
				for (Type t = type; t != null && found == null; t = t.BaseType)
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters && !m.IsAbstract);
				methods[key] = found;
			}
			return found;
		}

		internal static void Send(MonoBehaviour m, string message, params object[] args)
		{
			MethodInfo method = FindMethod(m.GetType(), message, args.Length);
			if (method == null) return;
			try
			{
				object result = method.Invoke(m, args);
				if (result is IEnumerator routine && method.ReturnType == typeof(IEnumerator))
					StartCoroutine(m, routine);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
			}
		}

		/// <summary>Writes out an exception of the game's code, its type, message and place, and goes on.</summary>
		public static void Report(Exception e)
		{
			Errors.Add(e);
			string at = (e.StackTrace ?? "").Split('\n').FirstOrDefault(l => !l.Contains("System.Reflection")) ?? "";
			Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + " " + at.Trim());
		}

		static bool ShouldLive(MonoBehaviour m)
		{
			return !building && !m.destroyed && m.go.InScene && m.go.activeInHierarchy;
		}

		/// <summary>Brings a hierarchy's scripts in line with its state: Awake once, then OnEnable/OnDisable.</summary>
		internal static void Sync(GameObject go)
		{
			if (building || go.destroyed) return;
			foreach (var m in go.components.OfType<MonoBehaviour>().ToArray())
			{
				if (!m.awoken && ShouldLive(m))
				{
					m.awoken = true;
					Send(m, "Awake");
				}
				SyncEnabled(m);
			}
			foreach (var child in go.transform.children.ToArray())
				Sync(child.go);
		}

		static void SyncEnabled(MonoBehaviour m)
		{
			bool should = m.awoken && m.enabledFlag && ShouldLive(m);
			if (should && !live.Contains(m))
			{
				live.Add(m);
				Send(m, "OnEnable");
			}
			else if (!should && live.Contains(m))
			{
				live.Remove(m);
				Send(m, "OnDisable");
				if (!m.go.activeInHierarchy || m.destroyed)
					coroutines.RemoveAll(co => co.owner == m);
			}
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (b is MonoBehaviour m) SyncEnabled(m);
		}

		// ---- destroy ----

		internal static void Destroy(Object obj, float delay)
		{
			if (!Object.IsNull(obj)) destroys.Add((obj, Time.time + delay));
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (var child in go.transform.children.ToArray()) DestroyNow(child.go);
				foreach (var c in go.components.ToArray()) DestroyNow(c);
				Transform t = (Transform)go.components[0];
				if (t.parentTransform != null) t.parentTransform.children.Remove(t);
				go.destroyed = true;
				objects.Remove(go);
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour m)
				{
					if (live.Contains(m)) { live.Remove(m); Send(m, "OnDisable"); }
					if (m.awoken) Send(m, "OnDestroy");
					coroutines.RemoveAll(co => co.owner == m);
					invokes.RemoveAll(i => i.owner == m);
				}
				c.destroyed = true;
				if (!(c is Transform)) c.go.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		/// <summary>Runs the action in the next frame, after Update: an answer that arrives later, as an SDK's does.</summary>
		public static void Later(Action action) { later.Add(action); }

		// ---- coroutines and Invoke ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner };
			co.stack.Push(routine);
			Step(co);
			if (!co.done) coroutines.Add(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			co.steppedFrame = Time.frameCount;
			co.wait = null;
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e)
				{
					Report(e);
					co.done = true;
					return;
				}
				if (!more) { co.stack.Pop(); continue; }
				if (top.Current is IEnumerator nested) { co.stack.Push(nested); continue; }
				co.wait = top.Current;
				if (co.wait is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
				return;
			}
			co.done = true;
		}

		static bool Ready(Coroutine co, bool endOfFrame)
		{
			if (co.wait is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame || co.steppedFrame == Time.frameCount) return false;
			if (co.wait is WaitForSeconds) return Time.time >= co.resumeAt - 1e-5f;
			if (co.wait is Coroutine other) return other.done;
			if (co.wait is AsyncOperation op) return op.isDone;
			if (co.wait is WWW www) return www.isDone;
			return true;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (var co in coroutines.ToArray())
			{
				if (co.done || !coroutines.Contains(co) || co.owner.destroyed) continue;
				if (Ready(co, endOfFrame)) Step(co);
			}
			coroutines.RemoveAll(co => co.done);
		}

		internal static void Invoke(MonoBehaviour owner, string method, float time) { invokes.Add((owner, method, Time.time + time)); }

		// ---- levels ----

		internal static void LoadLevel(int level) { pendingLevel = level; }
		internal static AsyncOperation LoadLevelAsync(int level)
		{
			loading = new AsyncOperation { level = level };
			return loading;
		}

		/// <summary>Clears the scene and its prefabs (but DontDestroyOnLoad objects), builds the level and wakes it.</summary>
		public static void Load(int level)
		{
			foreach (var go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
			LoadedLevel = level;
			int first = objects.Count;
			building = true;
			try { builders[level](); }
			finally { building = false; }
			foreach (var go in objects.Skip(first).ToArray())
				if (go.InScene && go.transform.parent == null) Sync(go);
		}

		// ---- Instantiate ----

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).go;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Clone(source, map);
			copy.name = source.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			Sync(copy);
			return map[original];
		}

		static GameObject Clone(GameObject source, Dictionary<Object, Object> map, Transform parent = null)
		{
			var copy = new GameObject(source.name) { tag = source.tag, activeSelfFlag = source.activeSelfFlag, isStatic = source.isStatic };
			map[source] = copy;
			Transform st = source.transform, ct;
			if (st is RectTransform) copy.AddComponent<RectTransform>();
			ct = copy.transform;
			map[st] = ct;
			ct.localPosition = st.localPosition; ct.localRotation = st.localRotation; ct.localScale = st.localScale;
			if (parent != null) { ct.parentTransform = parent; parent.children.Add(ct); }
			foreach (var c in source.components.Skip(1))
			{
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.Attach(n);
				map[c] = n;
			}
			foreach (var child in st.children) Clone(child.go, map, ct);
			return copy;
		}

		static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!typeof(Delegate).IsAssignableFrom(f.FieldType) && !f.IsInitOnly
						&& (f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
						yield return f;
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			foreach (var f in SerializedFields(from.GetType()))
				if (f.DeclaringType != typeof(Transform))
					f.SetValue(to, CopyValue(f.GetValue(from), map));
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value == null) return null;
			if (value is Object o) return map.TryGetValue(o, out var mapped) ? mapped : o;
			Type type = value.GetType();
			if (value is Array array)
			{
				var copy = Array.CreateInstance(type.GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && type.IsGenericType)
			{
				var copy = (IList)Activator.CreateInstance(type);
				foreach (var item in list) copy.Add(CopyValue(item, map));
				return copy;
			}
			if (type.IsClass && type != typeof(string) && type.IsSerializable)
			{
				object copy = Activator.CreateInstance(type, true);
				CopyFields(value, copy, map);
				return copy;
			}
			return value;
		}

		// ---- the frame ----

		/// <summary>One frame of the player loop, a fixed step of game time (scaled by Time.timeScale).</summary>
		public static void Frame()
		{
			Time.Advance();
			Input.BeginFrame();
			MonoBehaviour[] now = live.ToArray();
			foreach (var m in now)
				if (!m.started && live.Contains(m)) { m.started = true; Send(m, "Start"); }
			if (Time.timeScale > 0)
			{
				// Exactly one FixedUpdate pass and one physics step run per frame while time is
				// not paused, unlike Unity, which runs as many fixed steps as the elapsed time
				// calls for, zero or several.
				foreach (var m in now) if (live.Contains(m) && m.started) Send(m, "FixedUpdate");
				Physics.Step();
			}
			foreach (var m in now) if (live.Contains(m) && m.started) Send(m, "Update");
			foreach (var i in invokes.Where(i => i.at <= Time.time + 1e-5f).ToArray())
			{
				invokes.Remove(i);
				if (!i.owner.destroyed) Send(i.owner, i.method);
			}
			foreach (var action in later.ToArray())
			{
				later.Remove(action);
				try { action(); }
				catch (Exception e) { Report(e); }
			}
			RunCoroutines(false);
			foreach (var m in now) if (live.Contains(m) && m.started) Send(m, "LateUpdate");
			RunCoroutines(true);
			foreach (var d in destroys.Where(d => d.at <= Time.time + 1e-5f).ToArray())
			{
				destroys.Remove(d);
				DestroyNow(d.obj);
			}
			if (loading != null)
			{
				// Progress climbs by 0.1 each frame, so the level loads after about nine frames,
				// when it reaches 0.9. Progress then stays at 0.9, while Unity reports 1 once the
				// operation is done.
				loading.progress = Math.Min(0.9f, loading.progress + 0.1f);
				if (loading.progress >= 0.9f) { pendingLevel = loading.level; loading.isDone = true; loading = null; }
			}
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				Load(level);
			}
			Input.EndFrame();
		}

		/// <summary>Runs frames for the given seconds of real time, whatever the time scale.</summary>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds / Time.step - 1e-4);
			for (int i = 0; i < frames && !QuitRequested; i++) Frame();
		}

		/// <summary>Sends OnApplicationPause to every live script: the app going to or from the background.</summary>
		public static void ApplicationPause(bool paused)
		{
			foreach (var m in live.ToArray()) Send(m, "OnApplicationPause", paused);
		}

		internal static IEnumerable<T> Live<T>() where T : Component
		{
			foreach (var go in objects.ToArray())
				if (go.InScene && go.activeInHierarchy)
					foreach (var c in go.components.ToArray())
						if (c is T t && !c.destroyed) yield return t;
		}

		internal static IEnumerable<MonoBehaviour> Scripts(GameObject go) { return go.components.OfType<MonoBehaviour>().Where(live.Contains).ToArray(); }
	}
}
