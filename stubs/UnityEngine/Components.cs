// Stand-in for the Unity engine, written from this project's callers: colliders, rigidbody,
// renderer and material, audio source, particle system and camera. Nothing is drawn or heard;
// each keeps the state its callers set and read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class PhysicMaterial : Object
	{
	}

	/// <summary>
	/// Colliders touch when their world boxes overlap; see Engine.Collide.
	/// </summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public PhysicMaterial material;
		public Vector3 center;

		internal virtual Vector3 HalfSize { get { return Vector3.zero; } }

		/// <summary>
		/// The world box around the collider's corners, after the object's position, rotation and
		/// scale.
		/// </summary>
		internal void WorldBounds(out Vector3 min, out Vector3 max)
		{
			Vector3 half = HalfSize;
			min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
			for (int corner = 0; corner < 8; corner++)
			{
				Vector3 local = new Vector3(
					center.x + ((corner & 1) == 0 ? -half.x : half.x),
					center.y + ((corner & 2) == 0 ? -half.y : half.y),
					center.z + ((corner & 4) == 0 ? -half.z : half.z));
				Vector3 world = transform.TransformPoint(local);
				min = new Vector3(Math.Min(min.x, world.x), Math.Min(min.y, world.y), Math.Min(min.z, world.z));
				max = new Vector3(Math.Max(max.x, world.x), Math.Max(max.y, world.y), Math.Max(max.z, world.z));
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);

		internal override Vector3 HalfSize { get { return size * 0.5f; } }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal override Vector3 HalfSize { get { return new Vector3(radius, radius, radius); } }
	}

	/// <summary>
	/// Upright capsule: height along y, including the rounded ends.
	/// </summary>
	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
		public float height = 2f;

		internal override Vector3 HalfSize { get { return new Vector3(radius, Math.Max(radius, height / 2), radius); } }
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	public enum ForceMode
	{
		VelocityChange,
	}

	/// <summary>
	/// No physics run: gravity, drag and forces are kept as values.
	/// </summary>
	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public float mass = 1f;
		public float drag;
		public float angularDrag;
		public float maxAngularVelocity;
		public Vector3 velocity;

		public void SetMaxAngularVelocity(float value)
		{
			maxAngularVelocity = value;
		}

		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity = velocity + force;
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public readonly Dictionary<string, Vector2> textureOffsets = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string propertyName, Vector2 offset)
		{
			textureOffsets[propertyName] = offset;
		}
	}

	/// <summary>
	/// Reading material gives this renderer its own copy of the material assigned, so a change
	/// through it shows on this object only.
	/// </summary>
	public class Renderer : Component
	{
		Material assigned;
		bool ownCopy;

		public Material material
		{
			get
			{
				if (!ownCopy)
				{
					Material shared = assigned ?? new Material { name = name };
					assigned = new Material { name = shared.name + " (Instance)", color = shared.color };
					ownCopy = true;
				}
				return assigned;
			}
			set
			{
				assigned = value;
				ownCopy = false;
			}
		}
	}

	public class Camera : Behaviour
	{
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public float time;
		public float volume = 1f;

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	/// <summary>
	/// A played system is alive for its duration (for ever when looping) or until stopped.
	/// </summary>
	public class ParticleSystem : Component
	{
		public bool playOnAwake;
		public bool loop;
		public float duration = 1f;
		public float startSize = 1f;
		public Color startColor = Color.white;
		bool playing;
		float playedAt;

		public bool isPlaying { get { return playing && (loop || Time.time - playedAt < duration); } }

		public void Play()
		{
			if (!isPlaying)
				playedAt = Time.time;
			playing = true;
		}

		public void Stop()
		{
			playing = false;
		}

		public void Clear()
		{
		}

		public bool IsAlive()
		{
			return isPlaying;
		}

		internal override void EngineAwake()
		{
			if (playOnAwake)
				Play();
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
