// Stand-in for the Unity engine's physics, with box bounds only: colliders, triggers that send
// OnTriggerEnter once per entry to both objects' scripts, and a CharacterController that moves,
// stands on the solid colliders below it and sends OnControllerColliderHit.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[Flags]
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public virtual Bounds bounds { get { return Box(Vector3.zero, Vector3.one); } }

		protected Bounds Box(Vector3 center, Vector3 size)
		{
			Vector3 s = transform.lossyScale;
			return new Bounds(transform.TransformPoint(center), new Vector3(Math.Abs(s.x * size.x), Math.Abs(s.y * size.y), Math.Abs(s.z * size.z)));
		}

		/// <summary>The CharacterController or Rigidbody that moves this collider, on its object or above.</summary>
		internal Component Body
		{
			get
			{
				for (Transform t = go.transform; t != null; t = t.parent)
				{
					Component b = t.go.GetComponent<CharacterController>() ?? (Component)t.go.GetComponent<Rigidbody>();
					if (b != null) return b;
				}
				return null;
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		public override Bounds bounds { get { return Box(center, size); } }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public override Bounds bounds { get { return Box(center, Vector3.one * radius * 2); } }
	}

	/// <summary>
	/// Has no members in this stub and moves nothing, whereas Unity's Rigidbody carries mass and
	/// velocity and is moved by the physics engine, with gravity by default.
	/// </summary>
	public class Rigidbody : Component { }

	public class Collision
	{
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider.transform; } }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class ControllerColliderHit
	{
		public CharacterController controller { get; internal set; }
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider.transform; } }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Vector3 moveDirection { get; internal set; }
	}

	public class CharacterController : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2;
		public float stepOffset = 0.3f;
		public bool isGrounded { get; private set; }
		public Vector3 velocity { get; private set; }

		public override Bounds bounds { get { return Box(center, new Vector3(radius * 2, height, radius * 2)); } }

		/// <summary>Moves by motion; when going down it lands on the highest solid top it passes.</summary>
		public CollisionFlags Move(Vector3 motion)
		{
			Vector3 before = transform.position;
			transform.position = before + motion;
			isGrounded = false;
			// Only downward motion meets colliders in this stub; sideways and upward motion pass
			// through solids, whereas Unity stops the controller and reports Sides or Above.
			if (motion.y <= 0)
			{
				Bounds b = bounds;
				float bottom = b.min.y, reach = bottom - motion.y + stepOffset;
				Collider ground = null;
				float top = float.NegativeInfinity;
				foreach (var c in Physics.Solids())
				{
					if (c.Body == this) continue;
					Bounds o = c.bounds;
					bool over = o.min.x < b.max.x && o.max.x > b.min.x && o.min.z < b.max.z && o.max.z > b.min.z;
					if (over && o.max.y <= reach && o.max.y >= bottom - 0.01f && o.max.y > top) { ground = c; top = o.max.y; }
				}
				if (ground != null)
				{
					transform.position += new Vector3(0, top - bottom, 0);
					isGrounded = true;
					var hit = new ControllerColliderHit { controller = this, collider = ground, moveDirection = motion.normalized };
					foreach (var m in Engine.Scripts(go)) Engine.Send(m, "OnControllerColliderHit", hit);
				}
			}
			velocity = Time.deltaTime > 0 ? (transform.position - before) / Time.deltaTime : Vector3.zero;
			return isGrounded ? CollisionFlags.Below : CollisionFlags.None;
		}
	}

	public static class Physics
	{
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static IEnumerable<Collider> Active() { return Engine.Live<Collider>().Where(c => c.enabled); }
		internal static IEnumerable<Collider> Solids() { return Active().Where(c => !c.isTrigger && !(c is CharacterController)); }

		/// <summary>Finds the pairs that began to overlap since the last step, a moving body in each.</summary>
		internal static void Step()
		{
			// Only Enter messages are sent in this stub, whereas Unity also sends Stay messages
			// while a pair keeps touching and Exit messages when it parts.
			Collider[] all = Active().ToArray();
			var bodies = all.ToDictionary(c => c, c => c.Body);
			var now = new HashSet<(Collider, Collider)>();
			foreach (var a in all)
			{
				Component body = bodies[a];
				if (body == null) continue;
				Bounds ab = a.bounds;
				foreach (var b in all)
				{
					if (b == a || bodies[b] == body || (!a.isTrigger && !b.isTrigger && !(body is Rigidbody))) continue;
					if (bodies[b] != null && now.Contains((b, a))) continue;
					if (!ab.Intersects(b.bounds)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b)) || touching.Contains((b, a))) continue;
					string message = a.isTrigger || b.isTrigger ? "OnTriggerEnter" : "OnCollisionEnter";
					Notify(a, b, message);
					Notify(b, a, message);
				}
			}
			touching.Clear();
			touching.UnionWith(now);
		}

		static void Notify(Collider to, Collider other, string message)
		{
			if (to.destroyed || other.destroyed) return;
			object arg = message == "OnTriggerEnter" ? (object)other : new Collision { collider = other };
			foreach (var m in Engine.Scripts(to.go)) Engine.Send(m, message, arg);
		}

		internal static void Reset() { touching.Clear(); }
	}
}
