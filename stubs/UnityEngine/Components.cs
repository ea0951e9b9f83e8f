// A stand-in for the Unity engine: the built-in components and assets that the scripts use, keeping
// their state for the host to show; no physics runs and nothing is rendered.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;

		public IEnumerable<string> trueBools => bools.Where(b => b.Value).Select(b => b.Key).OrderBy(b => b, StringComparer.Ordinal);

		internal override Component Clone()
		{
			var animator = (Animator)base.Clone();
			animator.bools = new Dictionary<string, bool>(bools);
			return animator;
		}
	}

	public class Rigidbody2D : Component
	{
		public bool isKinematic;
		public Vector2 velocity;
		public List<Vector2> forces = new List<Vector2>();

		public void AddForce(Vector2 force)
		{
			forces.Add(force);
		}

		internal override Component Clone()
		{
			var body = (Rigidbody2D)base.Clone();
			body.forces = new List<Vector2>(forces);
			return body;
		}
	}

	/// <summary>
	/// Keeps which layer pairs and which collider pairs ignore each other.
	/// </summary>
	public static class Physics2D
	{
		static readonly SortedSet<(int, int)> ignored = new SortedSet<(int, int)>();
		static readonly HashSet<(Collider2D, Collider2D)> ignoredColliders = new HashSet<(Collider2D, Collider2D)>();

		public static IEnumerable<(int, int)> ignoredLayerPairs => ignored;

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			var pair = (Math.Min(layer1, layer2), Math.Max(layer1, layer2));
			if (ignore)
			{
				ignored.Add(pair);
			}
			else
			{
				ignored.Remove(pair);
			}
		}

		public static void IgnoreCollision(Collider2D collider1, Collider2D collider2)
		{
			ignoredColliders.Add((collider1, collider2));
			ignoredColliders.Add((collider2, collider1));
		}

		public static bool GetIgnoreCollision(Collider2D collider1, Collider2D collider2) => ignoredColliders.Contains((collider1, collider2));
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Sprite : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Texture : Object
	{
	}

	public class MovieTexture : Texture
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Pause()
		{
			isPlaying = false;
		}
	}

	/// <summary>
	/// The other party of a contact, handed to OnCollisionEnter2D.
	/// </summary>
	public class Collision2D
	{
		public Collision2D(GameObject other)
		{
			gameObject = other;
		}

		public GameObject gameObject { get; }
	}

	/// <summary>
	/// An object's collider, and the other party of a trigger contact, handed to OnTriggerEnter2D
	/// and OnTriggerExit2D.
	/// </summary>
	public class Collider2D : Behaviour
	{
		public Collider2D()
		{
		}

		public Collider2D(GameObject other)
		{
			gameObject = other;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max)
		{
		}
	}
}
