// Stand-in for Unity's built-in components (camera, sound, animation, sprites, text, colliders),
// 2D raycasts and the Android bridge: plain state, no rendering or sound.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Screen units are world units, offset by the camera's x and y.</summary>
	public class Camera : Behaviour
	{
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return new Vector3(p.x + transform.position.x, p.y + transform.position.y, p.z);
		}
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1f;
		float mVolume = 1f;
		bool playing;

		public bool isPlaying { get { return playing; } }
		/// <summary>Held in 0..1.</summary>
		public float volume { get { return mVolume; } set { mVolume = Mathf.Clamp01(value); } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		public void Pause() { playing = false; }
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public class AnimationState
	{
		public float speed = 1f;
		public float length;
	}

	/// <summary>Plays one clip at a time; a clip's state is made when first asked for.</summary>
	public class Animation : Behaviour
	{
		public WrapMode wrapMode;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public AnimationState this[string clip]
		{
			get
			{
				AnimationState state;
				if (!states.TryGetValue(clip, out state)) states[clip] = state = new AnimationState();
				return state;
			}
		}

		public void Play(string clip) { playing = clip; }
		public void Stop() { playing = null; }
		public bool IsPlaying(string clip) { return playing == clip; }
	}

	public class SpriteRenderer : Behaviour { }

	public class TextMesh : Component
	{
		public string text;
	}

	public class Collider : Behaviour
	{
		public bool isTrigger;
	}

	/// <summary>A box that turns with its object's rotation.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;

		internal bool Holds(Vector2 point)
		{
			Vector3 p = transform.position;
			return System.Math.Abs(point.x - p.x - offset.x) <= size.x / 2 && System.Math.Abs(point.y - p.y - offset.y) <= size.y / 2;
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;

		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics2D
	{
		/// <summary>The enabled box, on an object active in hierarchy, that holds the point.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			RaycastHit2D hit = new RaycastHit2D();
			foreach (GameObject go in Host.scene)
			{
				BoxCollider2D box = go.GetComponent<BoxCollider2D>();
				if (box != null && box.enabled && go.activeInHierarchy && box.Holds(origin))
				{
					hit.collider = box;
					break;
				}
			}
			return hit;
		}
	}

	/// <summary>The Android side is not here: a call is only logged.</summary>
	public class AndroidJavaObject
	{
		protected string className;

		public AndroidJavaObject(string className) { this.className = className; }

		public void Call(string method) { Debug.Log("android: " + className + "." + method); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public T CallStatic<T>(string method) where T : AndroidJavaObject
		{
			return (T)new AndroidJavaObject(className);
		}
	}
}
