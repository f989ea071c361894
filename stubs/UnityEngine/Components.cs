// UnityEngine stand-in: the Unity engine is not here. The components and assets that the game uses:
// an orthographic camera, 2D bodies on boxes, sounds that keep their playing state, blank art with real pixels.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			// Unity returns the first enabled camera tagged MainCamera; this stub ignores tags and
			// returns the first enabled camera that Application.Active gives.
			get { return Application.Active<Camera>().Find(c => c.enabled); }
		}

		Vector3 half { get { return new Vector3(orthographicSize * Screen.width / Screen.height, orthographicSize, 0); } }

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector3 p = transform.position;
			return new Vector3(p.x + (2 * v.x - 1) * half.x, p.y + (2 * v.y - 1) * half.y, p.z + v.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 p = transform.position;
			return new Vector3(((w.x - p.x) / half.x + 1) / 2 * Screen.width, ((w.y - p.y) / half.y + 1) / 2 * Screen.height, w.z - p.z);
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;
		Collider2D contact;

		// one physics step of 0.02 s on a body of 1 kg
		public void AddForce(Vector2 force)
		{
			velocity = velocity + force * 0.02f;
		}

		// falls by gravity; moving down onto a box, it stops on it and both are told once
		internal void Step()
		{
			velocity.y -= 9.81f * gravityScale * Time.deltaTime;
			Vector3 p = transform.position, q = p + new Vector3(velocity.x, velocity.y) * Time.deltaTime;
			Collider2D own = GetComponent<Collider2D>(), hit = null;
			Vector2 half = own == null ? new Vector2(0, 0) : own.size * 0.5f;
			foreach (Collider2D c in Application.Active<Collider2D>()) {
				Vector3 o = c.transform.position;
				float top = o.y + c.size.y / 2;
				if (c != own && velocity.y < 0 && p.y - half.y >= top - 0.001f && q.y - half.y < top && Math.Abs(q.x - o.x) < c.size.x / 2 + half.x) {
					hit = c;
					q.y = top + half.y;
					velocity = new Vector2(0, 0);
				}
			}
			transform.position = q;
			if (hit != null && hit != contact) {
				gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { collider = hit });
				hit.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { collider = own });
			}
			contact = hit;
		}
	}

	// a box of that size around the object
	public class Collider2D : Component
	{
		/// <summary>
		/// Unity's Collider2D has no size, which BoxCollider2D has; in this stub every collider is
		/// such a box.
		/// </summary>
		public Vector2 size = new Vector2(1, 1);

		internal bool Contains(Vector3 p)
		{
			Vector3 o = transform.position;
			return Math.Abs(p.x - o.x) <= size.x / 2 && Math.Abs(p.y - o.y) <= size.y / 2;
		}
	}

	public class Collision2D
	{
		public Collider2D collider;
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		AudioClip oneShot;
		public bool mute, loop, playOnAwake;
		public float pitch = 1, volume = 1;
		float start = -1, shot;

		public bool isPlaying { get { return start >= 0 && (loop || Time.time - start < clip.length); } }

		public void Play() { start = Time.time; }
		public void Stop() { start = -1; }

		/// <summary>
		/// The stub ignores volumeScale, which Unity uses to scale the shot's loudness; only the
		/// clip and its start time are kept.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			oneShot = clip;
			shot = Time.time;
		}

		void OnEnable()
		{
			if (playOnAwake) Play();
		}

		// what is heard from it now, for the host to show
		public List<AudioClip> heard
		{
			get {
				var clips = new List<AudioClip>();
				if (!enabled || mute || !gameObject.activeInHierarchy) return clips;
				if (isPlaying) clips.Add(clip);
				if (oneShot != null && Time.time - shot < oneShot.length) clips.Add(oneShot);
				return clips;
			}
		}
	}

	// keeps what it was told to play
	public class Animator : Behaviour
	{
		public string state;

		public void Play(string name) { state = name; }
		public void SetTrigger(string name) { state = name; }
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Material
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;

		internal Material Copy()
		{
			return (Material)MemberwiseClone();
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;

		// the sprite's size at 100 pixels a unit
		public Bounds bounds { get { return new Bounds { extents = new Vector3(sprite.rect.width, sprite.rect.height) * 0.005f }; } }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }
		public void SetPixels(Color[] colors) { colors.CopyTo(pixels, 0); }
		/// <summary>
		/// Empty in this stub; Unity uploads the changed pixels to the graphics card here.
		/// </summary>
		public void Apply() { }

		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			var block = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++) Array.Copy(pixels, (y + j) * width + x, block, j * blockWidth, blockWidth);
			return block;
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect, textureRect;

		public static Sprite Create(Texture2D texture, Rect rect)
		{
			return new Sprite { texture = texture, rect = rect, textureRect = rect };
		}
	}
}
