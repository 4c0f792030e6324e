// Stand-in for Unity's rendering, audio, particle and 2D physics types; nothing is drawn or heard, and physics detects no collisions.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public enum DepthTextureMode { Depth = 1 }
	public enum TextureFormat { RGB24 = 3, RGBA32 = 4 }

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public Rect rect = new Rect(0, 0, 1, 1);
		public DepthTextureMode depthTextureMode;
		public float aspect { get { return Screen.width * rect.width / (Screen.height * rect.height); } }

		// Orthographic math over the camera's viewport on the screen.
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float vx = (p.x / Screen.width - rect.x) / rect.width * 2f - 1f, vy = (p.y / Screen.height - rect.y) / rect.height * 2f - 1f;
			Vector3 c = transform.position;
			return new Vector3(c.x + vx * orthographicSize * aspect, c.y + vy * orthographicSize, c.z + p.z);
		}
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public Material(Shader shader) { color = Color.white; }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public void SetColor(string n, Color c) { values[n] = c; }
		public void SetFloat(string n, float f) { values[n] = f; }
		public void SetTexture(string n, Texture t) { values[n] = t; }
		public Color GetColor(string n) { return values.TryGetValue(n, out object v) ? (Color)v : Color.clear; }
		public float GetFloat(string n) { return values.TryGetValue(n, out object v) ? (float)v : 0f; }
	}

	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest) { }
		public static void Blit(Texture source, RenderTexture dest, Material mat) { }
	}

	public class Texture : Object
	{
		public virtual int width { get; protected set; }
		public virtual int height { get; protected set; }
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth = 0) { this.width = width; this.height = height; }
		public static RenderTexture GetTemporary(int width, int height) { return new RenderTexture(width, height); }
		public static void ReleaseTemporary(RenderTexture t) { }
	}

	public class Texture2D : Texture
	{
		Color32[] pixels;
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipChain)
		{
			this.width = width;
			this.height = height;
			pixels = new Color32[width * height];
		}
		// Nothing is rendered, so the screen reads back blank (black, opaque).
		public void ReadPixels(Rect source, int destX, int destY)
		{
			for (int y = 0; y < (int)source.height && y + destY < height; y++)
				for (int x = 0; x < (int)source.width && x + destX < width; x++) pixels[(y + destY) * width + x + destX] = new Color32(0, 0, 0, 255);
		}
		public void Apply() { }

		public byte[] EncodeToPNG()
		{
			MemoryStream raw = new MemoryStream();
			for (int y = height - 1; y >= 0; y--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < width; x++) { Color32 c = pixels[y * width + x]; raw.Write(new[] { c.r, c.g, c.b, c.a }, 0, 4); }
			}
			MemoryStream z = new MemoryStream();
			using (ZLibStream zs = new ZLibStream(z, CompressionLevel.Fastest, true)) raw.WriteTo(zs);
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			Chunk(png, "IHDR", BE(width), BE(height), new byte[] { 8, 6, 0, 0, 0 });
			Chunk(png, "IDAT", z.ToArray());
			Chunk(png, "IEND");
			return png.ToArray();
		}

		static byte[] BE(int v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }

		static void Chunk(Stream s, string type, params byte[][] parts)
		{
			MemoryStream body = new MemoryStream();
			foreach (char ch in type) body.WriteByte((byte)ch);
			foreach (byte[] p in parts) body.Write(p, 0, p.Length);
			byte[] b = body.ToArray();
			s.Write(BE(b.Length - 4), 0, 4);
			s.Write(b, 0, b.Length);
			uint crc = 0xFFFFFFFF;
			foreach (byte x in b)
			{
				crc ^= x;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			s.Write(BE((int)~crc), 0, 4);
		}
	}

	public class Sprite : Object
	{
		public Rect rect { get; private set; }
		public Texture2D texture { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect }; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		// Like Unity, reading material gives this renderer its own copy.
		[NonSerialized] Material instance;
		public Material material
		{
			get { if (instance == null) instance = new Material((Shader)null); return instance; }
			set { instance = value; }
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Font : Object
	{
		public Font(string name) { this.name = name; }
	}

	public class TextAsset : Object
	{
	}

	public enum ParticleSystemStopAction { None, Disable, Destroy }

	public class ParticleSystem : Component
	{
		public struct MinMaxCurve
		{
			public float constant;
			public MinMaxCurve(float constant) { this.constant = constant; }
			public static implicit operator MinMaxCurve(float v) { return new MinMaxCurve(v); }
		}
		public struct EmissionModule
		{
			internal ParticleSystem ps;
			public bool enabled { get { return ps.emissionEnabled; } set { ps.emissionEnabled = value; } }
			public MinMaxCurve rateOverTime { get { return ps.rate; } set { ps.rate = value; } }
		}
		public struct MainModule
		{
			internal ParticleSystem ps;
			public ParticleSystemStopAction stopAction { get { return ps.stop; } set { ps.stop = value; } }
			public Color startColor { get { return ps.color; } set { ps.color = value; } }
		}

		bool emissionEnabled = true;
		MinMaxCurve rate = 10f;
		ParticleSystemStopAction stop;
		Color color = Color.white;
		float length = 1f;
		public bool isPlaying { get; private set; }
		public EmissionModule emission { get { return new EmissionModule { ps = this }; } }
		public MainModule main { get { return new MainModule { ps = this }; } }

		// Plays for its duration, then applies its stop action.
		public void Play(bool withChildren = true)
		{
			isPlaying = true;
			Engine.Schedule(length, () =>
			{
				if (this == null || !isPlaying) return;
				isPlaying = false;
				if (stop == ParticleSystemStopAction.Destroy) Object.Destroy(gameObject);
				else if (stop == ParticleSystemStopAction.Disable) gameObject.SetActive(false);
			});
		}
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = lengthSamples / (float)frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f, time;
		public bool loop, playOnAwake = true;
		public bool isPlaying { get; private set; }
		// Nothing is heard; each play is logged with its clip.
		public void Play() { isPlaying = true; Debug.Log("[Audio] " + (clip != null ? clip.name : "null")); }
	}

	[Flags]
	public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeAll = 7 }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public RigidbodyConstraints2D constraints;

		// Moves the transform by the velocity each fixed step unless frozen; nothing else is simulated.
		internal void Step(float dt)
		{
			if ((constraints & RigidbodyConstraints2D.FreezePositionX) != 0) velocity.x = 0;
			if ((constraints & RigidbodyConstraints2D.FreezePositionY) != 0) velocity.y = 0;
			transform.position += (Vector3)(velocity * dt);
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D { }
	public class CircleCollider2D : Collider2D { }

	public struct ContactPoint2D
	{
		public Vector2 point { get; internal set; }
	}

	public class Collision2D
	{
		public GameObject gameObject { get; internal set; }
		public Collider2D collider { get; internal set; }
		public Collider2D otherCollider { get; internal set; }
		public ContactPoint2D[] contacts { get; internal set; }
		public Vector2 relativeVelocity { get; internal set; }
	}
}
