// Stand-in for the Unity engine (4.x API): the built-in components, physics queries, audio and materials.
// Physics is not simulated: forces change velocities, colliders are world boxes for raycasts and CharacterController.Move.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float depth, farClipPlane = 1000f, fieldOfView = 60f, orthographicSize = 5f;
		public Rect rect = new Rect(0, 0, 1, 1);

		/// <summary>The enabled camera tagged MainCamera.</summary>
		public static Camera main => Engine.Find(typeof(Camera), true).Cast<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");

		float Focal => Screen.height / 2f / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);

		/// <summary>A plain pinhole model looking along the camera's forward.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(Screen.width / 2f + p.x * Focal / p.z, Screen.height / 2f + p.y * Focal / p.z, p.z);
		}

		public Ray ScreenPointToRay(Vector3 position) =>
			new Ray(transform.position, transform.rotation * new Vector3((position.x - Screen.width / 2f) / Focal, (position.y - Screen.height / 2f) / Focal, 1f));
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
	}

	public class Rigidbody : Component
	{
		const float fixedDeltaTime = 0.02f;
		public Vector3 velocity, angularVelocity;
		public float mass = 1f;

		public void AddForce(Vector3 force) => velocity += force / mass * fixedDeltaTime;
		public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));
		public void AddRelativeTorque(float x, float y, float z) => angularVelocity += transform.rotation * new Vector3(x, y, z) / mass * fixedDeltaTime;

		/// <summary>Pushes away from the position, weaker with distance, nothing past the radius.</summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
		{
			Vector3 away = transform.position - explosionPosition;
			float distance = away.magnitude;
			if (distance > explosionRadius) return;
			Vector3 dir = distance > 1e-5f ? away / distance : Vector3.up;
			AddForce(dir * explosionForce * (1f - distance / explosionRadius));
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;

		/// <summary>The collider's box in world space.</summary>
		internal virtual (Vector3 min, Vector3 max) WorldBox() => Box(Vector3.zero, Vector3.one);

		internal (Vector3, Vector3) Box(Vector3 center, Vector3 size)
		{
			Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = -min;
			for (int i = 0; i < 8; i++)
			{
				Vector3 corner = center + Vector3.Scale(size, new Vector3((i & 1) - 0.5f, (i >> 1 & 1) - 0.5f, (i >> 2 & 1) - 0.5f));
				Vector3 p = transform.TransformPoint(corner);
				min = Vector3.Min(min, p);
				max = Vector3.Max(max, p);
			}
			return (min, max);
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override (Vector3 min, Vector3 max) WorldBox() => Box(center, size);
	}

	public class Joint : Component { }

	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	/// <summary>Its feet are at the transform's position; a 1 x 2 x 1 box stands on them.</summary>
	public class CharacterController : Collider
	{
		public bool isGrounded { get; private set; }
		public Vector3 velocity { get; private set; }

		internal override (Vector3 min, Vector3 max) WorldBox() => (transform.position - new Vector3(0.5f, 0f, 0.5f), transform.position + new Vector3(0.5f, 2f, 0.5f));

		/// <summary>Moves by motion; a collider below stops the fall and makes it grounded.</summary>
		public CollisionFlags Move(Vector3 motion)
		{
			Vector3 start = transform.position, target = start + motion;
			CollisionFlags flags = CollisionFlags.None;
			// Only downward motion is checked against colliders, so walls and ceilings never stop
			// the move and Sides or Above is never returned here, whereas Unity's Move also
			// collides sideways and upward.
			if (motion.y <= 0f)
				foreach (var (min, max) in Physics.Colliders(~0).Where(c => c.gameObject != gameObject).Select(c => c.WorldBox()))
					if (target.x >= min.x && target.x <= max.x && target.z >= min.z && target.z <= max.z
						&& max.y <= start.y + 0.01f && target.y <= max.y + 0.01f)
					{
						target.y = Math.Max(target.y, max.y);
						flags |= CollisionFlags.Below;
					}
			transform.position = target;
			velocity = Time.deltaTime > 0f ? (target - start) / Time.deltaTime : Vector3.zero;
			isGrounded = (flags & CollisionFlags.Below) != 0;
			return flags;
		}
	}

	public class ControllerColliderHit
	{
		public Vector3 moveDirection { get; set; }
		public GameObject gameObject { get; set; }
	}

	public struct ContactPoint
	{
		public Vector3 point { get; set; }
	}

	/// <summary>Handed to OnCollisionEnter by the host's part.</summary>
	public class Collision
	{
		public GameObject gameObject { get; set; }
		public ContactPoint[] contacts { get; set; } = new ContactPoint[0];
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform => collider.transform;
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);

		internal static IEnumerable<Collider> Colliders(int layerMask) =>
			Engine.Find(typeof(Collider), true).Cast<Collider>().Where(c => c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0);

		/// <summary>Every enabled collider whose world box the ray meets within distance, nearest first.</summary>
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance, int layerMask)
		{
			Vector3 d = direction.normalized;
			var hits = new List<RaycastHit>();
			foreach (var c in Colliders(layerMask))
			{
				var (min, max) = c.WorldBox();
				float near = 0f, far = distance;
				bool miss = false;
				for (int axis = 0; axis < 3 && !miss; axis++)
				{
					float o = axis == 0 ? origin.x : axis == 1 ? origin.y : origin.z;
					float dir = axis == 0 ? d.x : axis == 1 ? d.y : d.z;
					float lo = axis == 0 ? min.x : axis == 1 ? min.y : min.z;
					float hi = axis == 0 ? max.x : axis == 1 ? max.y : max.z;
					if (Math.Abs(dir) < 1e-8f) { miss = o < lo || o > hi; continue; }
					float t1 = (lo - o) / dir, t2 = (hi - o) / dir;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
					miss = near > far;
				}
				// A ray that starts inside a box hits it here at distance zero, while Unity does
				// not detect colliders that contain the ray's origin.
				if (!miss) hits.Add(new RaycastHit { collider = c, point = origin + d * near, distance = near });
			}
			// The hits are sorted nearest first here, while Unity's RaycastAll returns them in no
			// guaranteed order.
			return hits.OrderBy(h => h.distance).ToArray();
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = RaycastAll(origin, direction, distance, layerMask).FirstOrDefault();
			return hitInfo.collider != null;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
	}

	public sealed class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
			new AudioClip { name = name, length = (float)lengthSamples / frequency };
	}

	/// <summary>Plays in real time: isPlaying stays true until the clip's length has played (or, looping, until stopped).</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool loop, playOnAwake = true;
		bool playing;
		double startedAt, oneShotEnd = -1;

		public bool isPlaying => enabled && gameObject.activeInHierarchy
			&& ((playing && clip != null && (loop || Time.realTime - startedAt < clip.length)) || Time.realTime < oneShotEnd);
		public float time => playing ? (float)(Time.realTime - startedAt) : 0f;

		/// <summary>Starts the clip from its beginning, also after Pause.</summary>
		public void Play()
		{
			playing = true;
			startedAt = Time.realTime;
		}
		public void Pause() => playing = false;
		public void Stop()
		{
			playing = false;
			oneShotEnd = -1;
		}
		/// <summary>Plays over whatever this source plays.</summary>
		public void PlayOneShot(AudioClip oneShot, float volumeScale = 1f)
		{
			if (oneShot != null) oneShotEnd = Math.Max(oneShotEnd, Time.realTime + oneShot.length);
		}
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationClip : Object
	{
		public float length = 1f;
	}

	public class AnimationState
	{
		public string name;
		public float time, speed = 1f, length = 1f;
		public WrapMode wrapMode;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string current;
		public WrapMode wrapMode;

		/// <summary>
		/// A name with no state gets a new state here, while Unity returns null for a clip the
		/// component does not have.
		/// </summary>
		public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState { name = name };
		/// <summary>
		/// Once any clip has been played, this stays true until the component is disabled, because
		/// clips never end here, while in Unity a clip that does not loop stops at its end and
		/// isPlaying becomes false.
		/// </summary>
		public bool isPlaying => enabled && current != null;
		public bool IsPlaying(string name) => isPlaying && current == name;

		public bool Play(string animation)
		{
			current = this[animation].name;
			return true;
		}
		public void CrossFade(string animation) => Play(animation);
		/// <summary>
		/// The fade length is ignored and the clip switches at once, while Unity blends over
		/// fadeLength seconds.
		/// </summary>
		public void CrossFade(string animation, float fadeLength) => Play(animation);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material instance;
		public Material material { get => instance ??= new Material(Shader.Find("Diffuse")); set => instance = value; }
	}

	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader here, while Unity returns null for a shader it cannot find.
		/// </summary>
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class Texture : Object { }
	public class RenderTexture : Texture { }

	public class Material : Object
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public Shader shader;
		public Color color = Color.white;
		public Vector2 mainTextureOffset, mainTextureScale = new Vector2(1, 1);

		public Material(Shader shader) { this.shader = shader; }
		public bool HasProperty(string propertyName) => propertyName == "_Color" || textures.ContainsKey(propertyName);
		public void SetTexture(string propertyName, Texture texture) => textures[propertyName] = texture;
		public Texture GetTexture(string propertyName) => textures.TryGetValue(propertyName, out var t) ? t : null;
	}

	/// <summary>The renderer is not rebuilt: drawing does nothing.</summary>
	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest, Material mat) { }
	}
}
