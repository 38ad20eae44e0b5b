// Part of a stand-in for the Unity engine: the engine's components and assets, holding values only
// (nothing is rendered or heard).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// Clips by name, each 1 s long.
	public sealed class Animation : Behaviour
	{
		HashSet<string> clips = new HashSet<string>();
		string current;
		float startedAt;

		public void AddClip(string name)
		{
			clips.Add(name);
		}

		// Starts the clip unless it is already playing.
		public bool Play(string name)
		{
			if (!clips.Contains(name))
				return false;
			if (!IsPlaying(name))
			{
				current = name;
				startedAt = Time.time;
			}
			return true;
		}

		public void CrossFade(string name)
		{
			Play(name);
		}

		public void CrossFade(string name, float fadeLength)
		{
			Play(name);
		}

		public bool IsPlaying(string name)
		{
			return current == name && isPlaying;
		}

		public bool isPlaying
		{
			get { return current != null && Time.time - startedAt < 1f; }
		}

		// The clip that is playing, or null: what the host shows.
		public string playingClip
		{
			get { return isPlaying ? current : null; }
		}

		internal override Component Copy()
		{
			Animation copy = (Animation)base.Copy();
			copy.clips = new HashSet<string>(clips);
			return copy;
		}
	}

	// Each sound is 1 s long, as the clips are.
	public sealed class AudioSource : Behaviour
	{
		float startedAt = float.NegativeInfinity;

		public bool isPlaying
		{
			get { return Time.time >= startedAt && Time.time - startedAt < 1f; }
		}

		public void Play()
		{
			startedAt = Time.time;
			Debug.Log("sound: " + name);
		}

		public void PlayDelayed(float delay)
		{
			startedAt = Time.time + delay;
			Debug.Log("sound: " + name + " after " + delay + " s");
		}
	}

	public sealed class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public sealed class Light : Behaviour
	{
		public float intensity = 1;
	}

	public sealed class Material
	{
		public Color color = Color.white;
	}

	public sealed class Renderer : Component
	{
		public Material material = new Material();

		internal override Component Copy()
		{
			Renderer copy = (Renderer)base.Copy();
			copy.material = new Material { color = material.color };
			return copy;
		}
	}

	// Values only: nothing moves by physics.
	public sealed class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity = true;
		public bool freezeRotation;
		public Vector3 velocity;
		public Vector3 angularVelocity;
	}

	// A box around the object's position, turned with it.
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = Vector3.one;

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.gameObject.rigidbody != null)
						return t.gameObject.rigidbody;
				return null;
			}
		}

		internal Vector3 min { get { return Bound(-1); } }
		internal Vector3 max { get { return Bound(1); } }

		// A corner of the box that holds the box turned with its object; an unturned box as it is.
		Vector3 Bound(float sign)
		{
			Quaternion r = transform.rotation;
			Vector3 half = size * 0.5f;
			if (r == Quaternion.identity)
				return transform.position + center + half * sign;
			Vector3 x = r * new Vector3(half.x, 0, 0), y = r * new Vector3(0, half.y, 0), z = r * new Vector3(0, 0, half.z);
			Vector3 extent = new Vector3(Mathf.Abs(x.x) + Mathf.Abs(y.x) + Mathf.Abs(z.x), Mathf.Abs(x.y) + Mathf.Abs(y.y) + Mathf.Abs(z.y), Mathf.Abs(x.z) + Mathf.Abs(y.z) + Mathf.Abs(z.z));
			return transform.position + r * center + extent * sign;
		}
	}

	public sealed class BoxCollider : Collider
	{
	}

	// A perspective camera over the whole screen.
	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60;

		float TanHalf { get { return Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			float x = (2 * position.x / Screen.width - 1) * TanHalf * Aspect;
			float y = (2 * position.y / Screen.height - 1) * TanHalf;
			return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3((local.x / (local.z * TanHalf * Aspect) + 1) * 0.5f * Screen.width,
				(local.y / (local.z * TanHalf) + 1) * 0.5f * Screen.height, local.z);
		}
	}

	public class Texture : Object
	{
		public virtual int width { get; protected set; }
		public virtual int height { get; protected set; }
	}

	// A blank placeholder: it holds pixels and sizes, and draws nothing.
	public sealed class Texture2D : Texture
	{
		Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public Color[] GetPixels()
		{
			return (Color[])pixels.Clone();
		}

		public void SetPixels(Color[] colors)
		{
			pixels = (Color[])colors.Clone();
		}

		public bool Resize(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
			return true;
		}

		public void Apply()
		{
		}

		// Lays the textures side by side with the padding between them; returns each one's
		// rectangle in the atlas's 0..1 space.
		public Rect[] PackTextures(Texture2D[] textures, int padding)
		{
			int w = 0, h = 0;
			foreach (Texture2D t in textures)
			{
				w += t.width + (w > 0 ? padding : 0);
				h = Math.Max(h, t.height);
			}
			Resize(Math.Max(w, 1), Math.Max(h, 1));
			var rects = new Rect[textures.Length];
			int x = 0;
			for (int i = 0; i < textures.Length; i++)
			{
				rects[i] = new Rect((float)x / width, 0, (float)textures[i].width / width, (float)textures[i].height / height);
				x += textures[i].width + padding;
			}
			return rects;
		}
	}

	public sealed class Font : Object
	{
	}

	public sealed class GUIStyleState
	{
		public Color textColor = Color.black;
	}

	public sealed class GUIStyle
	{
		public Font font;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public sealed class GUISkin : Object
	{
		public GUIStyle box = new GUIStyle();
		public GUIStyle label = new GUIStyle();
		public GUIStyle button = new GUIStyle();
	}
}
