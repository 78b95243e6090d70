// Stand-in for the Unity engine: rigidbodies and colliders as axis-aligned boxes at world position, and their
// trigger and collision messages to the object with the Rigidbody.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
	}

	public abstract class Collider : Behaviour
	{
		public bool isTrigger;
		public Vector3 center;

		internal abstract Vector3 Half { get; }

		internal bool Overlaps(Collider other)
		{
			Vector3 d = transform.position + center - (other.transform.position + other.center);
			Vector3 h = Half + other.Half;
			return System.Math.Abs(d.x) <= h.x && System.Math.Abs(d.y) <= h.y && System.Math.Abs(d.z) <= h.z;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);

		internal override Vector3 Half { get { return size * 0.5f; } }
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
		public float height = 2f;

		internal override Vector3 Half { get { return new Vector3(radius, height * 0.5f, radius); } }
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	static class Physics
	{
		internal static HashSet<(Collider, Collider)> s_touching = new HashSet<(Collider, Collider)>();

		internal static void Step()
		{
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject g in GameObject.s_all.ToArray())
				if (g.activeInHierarchy)
					foreach (Component c in g.m_components)
						if (c is Collider col && col.enabled) colliders.Add(col);
			foreach (Collider mine in colliders)
			{
				if (mine.GetComponent<Rigidbody>() == null) continue;
				foreach (Collider other in colliders)
				{
					if (other.gameObject == mine.gameObject || !mine.enabled || !mine.gameObject.activeInHierarchy) continue;
					(Collider, Collider) pair = (mine, other);
					if (!other.enabled || !other.gameObject.activeInHierarchy || !mine.Overlaps(other))
						s_touching.Remove(pair);
					else if (other.isTrigger)
					{
						if (s_touching.Add(pair)) mine.gameObject.SendMessage("OnTriggerEnter", other);
					}
					else
					{
						Collision collision = new Collision { gameObject = other.gameObject };
						mine.gameObject.SendMessage(s_touching.Add(pair) ? "OnCollisionEnter" : "OnCollisionStay", collision);
					}
				}
			}
		}
	}
}
