// Stand-in for the Unity engine (not rebuilt): animation, audio, cameras, renderers, UI, navigation,
// video and timeline components. Nothing is drawn or heard: what plays is printed, values are kept.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public Dictionary<string, object> parameters = new Dictionary<string, object>();
		/// <summary>
		/// Returns string.GetHashCode, not Unity's own hash of the name, so the numbers differ from
		/// those Unity gives.
		/// </summary>
		public static int StringToHash(string name) => name.GetHashCode();
		public void SetBool(string name, bool value) => parameters[name] = value;
		public void SetFloat(string name, float value) => parameters[name] = value;
		public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v is bool b && b;
	}

	public class Animation : Behaviour
	{
		public void Play(string clip) => Console.WriteLine($"{name} animation plays {clip}");
	}

	/// <summary>A placeholder clip: only its name.</summary>
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public void Play() => Console.WriteLine($"{name} plays {clip?.name}");
		public void PlayOneShot(AudioClip oneShot, float volumeScale = 1f) => Console.WriteLine($"{name} plays once {oneShot?.name}");
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public static Camera main => Runtime.ActiveObjects().Where(g => g.tag == "MainCamera")
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	/// <summary>A placeholder sprite: only a name and a size.</summary>
	public class Sprite : Object
	{
		public Bounds bounds;
	}
}

namespace UnityEngine.UI
{
	public class CanvasRenderer : Component
	{
		float alpha = 1f;
		public void SetAlpha(float value) => alpha = value;
		public float GetAlpha() => alpha;
	}

	public class Graphic : Behaviour
	{
		public CanvasRenderer canvasRenderer => GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>();
		/// <summary>
		/// Sets the alpha at once, ignoring duration and ignoreTimeScale; Unity fades the alpha
		/// over the duration.
		/// </summary>
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => canvasRenderer.SetAlpha(alpha);
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		float m_FillAmount = 1f;
		public Sprite sprite;
		public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Slider : Behaviour
	{
		public float value = 1f;
	}
}

namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public Vector3 destination;
		bool hasPath;
		public bool pathPending => false;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			hasPath = true;
			return true;
		}

		public Vector3 desiredVelocity => hasPath ? (destination - transform.position).normalized * speed : Vector3.zero;

		internal void Move(float deltaTime)
		{
			// Slides in a straight line toward destination, with no path or obstacles; Unity's
			// agent follows a path across the baked mesh.
			if (enabled && hasPath) transform.position = Vector3.MoveTowards(transform.position, destination, speed * deltaTime);
		}
	}

	public struct NavMeshHit
	{
		public Vector3 position;
	}

	/// <summary>Flat ground everywhere at height 0: a point samples as the ground below or above it.</summary>
	public static class NavMesh
	{
		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			hit = new NavMeshHit { position = new Vector3(sourcePosition.x, 0f, sourcePosition.z) };
			return true;
		}
	}
}

namespace UnityEngine.Video
{
	public class VideoPlayer : Behaviour { }
}

namespace UnityEngine.Playables
{
	public class PlayableDirector : Behaviour
	{
		public bool paused;

		public void Pause()
		{
			paused = true;
			Console.WriteLine(name + " timeline paused");
		}
	}
}
