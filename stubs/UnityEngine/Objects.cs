// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour, ScriptableObject and the attributes. Lifecycle calls are made by Engine (Engine.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class MissingReferenceException : Exception
	{
		public MissingReferenceException(string message) : base(message) { }
	}

	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && destroyed); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object obj) { Engine.Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }
		public static void DontDestroyOnLoad(Object obj)
		{
			// A component or child object marks the root of its hierarchy here, whereas Unity
			// applies DontDestroyOnLoad only to root objects.
			GameObject go = obj as GameObject ?? (obj as Component)?.go;
			if (go != null) go.transform.Root.go.keepOnLoad = true;
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Instantiate(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Instantiate(original, position, rotation);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool prefab;
		internal bool keepOnLoad;
		/// <summary>
		/// Any string is kept as the tag in this stub, unlike Unity, which throws when the tag is
		/// not defined.
		/// </summary>
		public string tag = "Untagged";
		public bool isStatic { get; set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			Engine.Register(this);
		}

		internal void Attach(Component c)
		{
			c.go = this;
			components.Add(c);
		}

		public Transform transform { get { Engine.Check(this); return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy
		{
			get
			{
				Transform p = ((Transform)components[0]).parentTransform;
				return activeSelfFlag && (p == null || p.go.activeInHierarchy);
			}
		}
		/// <summary>The old name of SetActive.</summary>
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		/// <summary>In the scene: not part of a prefab and not destroyed.</summary>
		internal bool InScene { get { return !destroyed && !((Transform)components[0]).Root.go.prefab; } }

		public void SetActive(bool value)
		{
			if (activeSelfFlag == value) return;
			activeSelfFlag = value;
			Engine.Sync(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			if (typeof(T) == typeof(RectTransform) && !(components[0] is RectTransform))
			{
				var rt = new RectTransform();
				rt.CopyFrom((Transform)components[0]);
				components[0] = rt;
				rt.go = this;
				return rt as T;
			}
			T c = new T();
			Attach(c);
			Engine.Sync(this);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (var c in components)
				if (c is T t && !c.destroyed) return t;
			return default(T);
		}

		public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var list = new List<T>();
			Collect(this, includeInactive, list);
			return list.ToArray();
		}
		static void Collect<T>(GameObject g, bool includeInactive, List<T> list)
		{
			if (!includeInactive && !g.activeInHierarchy) return;
			foreach (var c in g.components)
				if (c is T t && !c.destroyed) list.Add(t);
			foreach (var child in ((Transform)g.components[0]).children)
				Collect(child.go, includeInactive, list);
		}

		/// <summary>
		/// The name is matched whole against each object's name here, whereas Unity also reads a
		/// name containing '/' as a path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(g => g.InScene && g.name == name && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { Engine.Check(this); return go; } }
		public Transform transform { get { Engine.Check(this); return go.transform; } }
		public override string name { get { return go == null ? base.name : go.name; } set { go.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal Transform Root { get { return parentTransform == null ? this : parentTransform.Root; } }

		internal void CopyFrom(Transform t)
		{
			localPosition = t.localPosition; localRotation = t.localRotation; localScale = t.localScale;
			parentTransform = t.parentTransform;
			if (parentTransform != null) parentTransform.children[parentTransform.children.IndexOf(t)] = this;
			children.AddRange(t.children);
			foreach (var c in children) c.parentTransform = this;
		}

		public Transform parent { get { return parentTransform; } set { SetParent(value, true); } }

		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = position; Quaternion rot = rotation; Vector3 scale = lossyScale;
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				localRotation = p == null ? rot : p.rotation.Inverse() * rot;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				localScale = new Vector3(scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
			}
			Engine.Sync(go);
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : parentTransform.rotation.Inverse() * value; }
		}
		public Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = rotation.Inverse() * (p - position), s = lossyScale;
			return new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
		}
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
		public Matrix4x4 localToWorldMatrix { get { return new Matrix4x4 { position = position, rotation = rotation, scale = lossyScale }; } }

		public void Translate(Vector3 v) { position += rotation * v; }
		public void Rotate(Vector3 euler) { localRotation = localRotation * Quaternion.Euler(euler); }

		public Transform GetChild(int index) { return children[index]; }
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (var part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.go.name == part);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild(string path) { return Find(path); }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}

	public class Behaviour : Component
	{
		[SerializeField] internal bool enabledFlag = true;
		public bool enabled
		{
			get { return enabledFlag; }
			set { if (enabledFlag != value) { enabledFlag = value; Engine.EnabledChanged(this); } }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)Engine.FindMethod(GetType(), methodName, 0).Invoke(this, null));
		}
		public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class ScriptableObject : Object { }

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Method)]
	public class ContextMenu : Attribute
	{
		/// <summary>
		/// The item name is dropped in this stub, unlike Unity, which keeps it in menuItem.
		/// </summary>
		public ContextMenu(string itemName) { }
	}
}
