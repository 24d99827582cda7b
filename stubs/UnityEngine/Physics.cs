// Stand-in for Unity's physics: plain 2D bodies with gravity, overlap contacts that send the trigger
// and collision messages (no collision response), a point test, and 3D box raycasts along z.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;
		bool kinematic;

		/// <summary>
		/// Setting it true zeroes the velocity.
		/// </summary>
		public bool isKinematic
		{
			get { return kinematic; }
			set
			{
				kinematic = value;
				if (value) velocity = new Vector2();
			}
		}

		/// <summary>
		/// A force over one 0.02 s step on a mass of 1.
		/// </summary>
		public void AddForce(Vector2 force) { velocity += force * 0.02f; }
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		internal Vector2 center { get { return (Vector2)transform.position + offset; } }
		internal virtual Vector2 halfSize { get { return new Vector2(); } }
		internal virtual float circleRadius { get { return 0; } }

		internal bool Touches(Vector2 point, Vector2 extent, float radius)
		{
			Vector2 c = center;
			float x = Math.Max(Math.Abs(point.x - c.x) - extent.x - halfSize.x, 0);
			float y = Math.Max(Math.Abs(point.y - c.y) - extent.y - halfSize.y, 0);
			return x * x + y * y <= (radius + circleRadius) * (radius + circleRadius);
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override float circleRadius { get { return radius; } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal override Vector2 halfSize { get { return size * 0.5f; } }
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

		public static Collider2D OverlapPoint(Vector2 point, int mask)
		{
			return Engine.components.OfType<Collider2D>().FirstOrDefault(c => c.live && (mask & 1 << c.gameObject.layer) != 0 && c.Touches(point, new Vector2(), 0));
		}

		/// <summary>
		/// Moves the dynamic bodies, then sends Enter for each overlap of a body's collider that began
		/// and Exit for each that ended, to both objects.
		/// </summary>
		internal static void Step(float dt)
		{
			Collider2D[] live = Engine.components.OfType<Collider2D>().Where(c => c.live).ToArray();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			foreach (Rigidbody2D body in Engine.components.OfType<Rigidbody2D>().Where(b => b.gameObject.activeInHierarchy).ToArray())
			{
				if (!body.isKinematic)
				{
					body.velocity += gravity * (body.gravityScale * dt);
					body.transform.position += (Vector3)(body.velocity * dt);
				}
				foreach (Collider2D a in live.Where(c => c.gameObject == body.gameObject))
					foreach (Collider2D b in live.Where(c => c.gameObject != body.gameObject && c.Touches(a.center, a.halfSize, a.circleRadius)))
						now.Add((a, b));
			}
			foreach (var pair in now.Except(contacts)) Contact(pair.Item1, pair.Item2, "Enter");
			foreach (var pair in contacts.Except(now)) Contact(pair.Item1, pair.Item2, "Exit");
			contacts = now;
		}

		static void Contact(Collider2D a, Collider2D b, string phase)
		{
			bool trigger = a.isTrigger || b.isTrigger;
			string message = (trigger ? "OnTrigger" : "OnCollision") + phase + "2D";
			a.gameObject.SendMessage(message, trigger ? (object)b : new Collision2D { gameObject = b.gameObject });
			b.gameObject.SendMessage(message, trigger ? (object)a : new Collision2D { gameObject = a.gameObject });
		}
	}

	public class BoxCollider : Behaviour
	{
		public Vector3 center, size = new Vector3(1, 1, 1);

		internal bool Contains(Vector3 point)
		{
			Vector3 d = point - transform.position - center;
			return Math.Abs(d.x) <= size.x / 2 && Math.Abs(d.y) <= size.y / 2;
		}
	}

	public static class Physics
	{
		/// <summary>
		/// Hits an enabled BoxCollider of an active object on the mask's layers whose x,y box holds
		/// the origin.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int mask)
		{
			return Engine.components.OfType<BoxCollider>().Any(b => b.live && (mask & 1 << b.gameObject.layer) != 0 && b.Contains(origin));
		}
	}

	public static class LayerMask
	{
		public static string[] names = new string[32];
		public static int NameToLayer(string name) { return Array.IndexOf(names, name); }
	}
}
