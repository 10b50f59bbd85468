// Stand-in for the Unity engine (not Unity itself): the built-in components and physics that the
// game's scripts use. Nothing is drawn or heard: they keep the values the scripts set and read.
namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public bool mute;
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	public class ParticleSystem : Component
	{
		public float startSize = 1, startSpeed = 1, startLifetime = 1;
		public bool enableEmission = true;
		/// <summary>No particles are simulated, so there are none to clear or start.</summary>
		public void Clear() { }
		public void Play() { }
	}

	public class EllipsoidParticleEmitter : Component
	{
		public bool emit;
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class SpriteRenderer : Component
	{
		public Color color = Color.white;
	}

	public class Material : Object
	{
		public Material(string name) { this.name = name; }
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public class GUITexture : Behaviour { }

	public class Collider : Component { }

	public class Collision
	{
		public Collision(GameObject other) { gameObject = other; }
		public GameObject gameObject { get; }
	}

	public enum ForceMode { Impulse }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public bool isKinematic;

		/// <summary>An impulse changes the velocity by force / mass.</summary>
		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity = velocity + force / mass;
		}

		/// <summary>
		/// Pushes away from the explosion, weaker with distance and nothing outside the radius;
		/// upwardsModifier moves the explosion's centre down for more lift.
		/// </summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			float distance = Vector3.Distance(transform.position, explosionPosition);
			if (distance > explosionRadius) return;
			Vector3 direction = (transform.position - (explosionPosition - Vector3.up * upwardsModifier)).normalized;
			AddForce(direction * (explosionForce * (1 - distance / explosionRadius)), ForceMode.Impulse);
		}
	}

	public static class Physics
	{
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return Engine.SceneObjects().Where(g => g.activeInHierarchy && Vector3.Distance(g.transform.position, position) <= radius)
				.Select(g => g.GetComponent<Collider>()).Where(c => c != null).ToArray();
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }
}
