// Part of the Unity engine stand-in: the engine's components and assets as plain data with the
// members the scripts call, the main camera's screen ray and a raycast against box colliders.
// No physics simulation, no sound device and no rendering.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	/// <summary>
	/// What a collision message carries; the host makes one for the object that was hit.
	/// </summary>
	public class Collision
	{
		public Collision(GameObject other)
		{
			gameObject = other;
		}

		public GameObject gameObject { get; }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1f;
		public float volume = 1f;

		public bool isPlaying { get; private set; }

		/// <summary>
		/// Host-side record, not Unity API: the clips played with PlayOneShot, in order.
		/// </summary>
		public readonly List<AudioClip> oneShots = new List<AudioClip>();

		public void Play()
		{
			isPlaying = true;
		}

		public void PlayOneShot(AudioClip clip)
		{
			oneShots.Add(clip);
			isPlaying = true;
		}
	}

	public class MeshRenderer : Component
	{
		public bool enabled = true;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool(string name)
		{
			return bools.TryGetValue(name, out bool value) && value;
		}
	}

	public class Texture : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Sprite : Object
	{
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// The first enabled camera on an active object tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera camera = go.GetComponent<Camera>();
					if (camera != null && camera.enabled)
					{
						return camera;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// A plain orthographic ray: from the camera moved by the screen point along its right and
		/// up, pointing along its forward.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(transform.position + transform.right * position.x + transform.up * position.y, transform.forward);
		}
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest enabled box collider on an active object in front of the ray, each box
		/// axis-aligned with its size at its object's position.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default(RaycastHit);
			float nearest = float.MaxValue;
			foreach (GameObject go in EngineLoop.objects)
			{
				BoxCollider box = go.GetComponent<BoxCollider>();
				if (box != null && box.enabled && go.activeInHierarchy && Enters(ray, box, out float distance, out Vector3 normal) && distance < nearest)
				{
					nearest = distance;
					hitInfo.point = ray.origin + ray.direction * distance;
					hitInfo.normal = normal;
				}
			}
			return nearest < float.MaxValue;
		}

		// Where the ray enters the box, by the slab method; a ray starting inside hits nothing.
		static bool Enters(Ray ray, BoxCollider box, out float entry, out Vector3 normal)
		{
			entry = float.MinValue;
			normal = Vector3.zero;
			float exit = float.MaxValue;
			Vector3 centre = box.transform.position;
			for (int axis = 0; axis < 3; axis++)
			{
				float origin = ray.origin[axis], direction = ray.direction[axis];
				float low = centre[axis] - box.size[axis] / 2f, high = centre[axis] + box.size[axis] / 2f;
				if (System.MathF.Abs(direction) < 1e-7f)
				{
					if (origin < low || origin > high)
					{
						return false;
					}
					continue;
				}
				float near = ((direction > 0f ? low : high) - origin) / direction;
				float far = ((direction > 0f ? high : low) - origin) / direction;
				if (near > entry)
				{
					entry = near;
					float side = direction > 0f ? -1f : 1f;
					normal = new Vector3(axis == 0 ? side : 0f, axis == 1 ? side : 0f, axis == 2 ? side : 0f);
				}
				exit = System.MathF.Min(exit, far);
			}
			return entry >= 0f && entry <= exit;
		}
	}
}
