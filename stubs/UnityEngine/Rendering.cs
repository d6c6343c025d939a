// Stand-in for the Unity engine (not rebuilt): Camera, renderers, textures as pixel buffers (no rendering), Material, GL, ParticleSystem
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public enum CameraClearFlags { Skybox = 1, SolidColor = 2 }

	public class Camera : Behaviour
	{
		float? aspectSet;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);
		public int cullingMask = -1;
		public float depth;
		public RenderTexture targetTexture;
		public Color backgroundColor = new Color(0.192f, 0.302f, 0.475f, 0f);
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;

		// The enabled camera tagged "MainCamera", else the first enabled camera.
		public static Camera main
		{
			get
			{
				Camera[] all = allCameras;
				foreach (Camera c in all) if (c.CompareTag("MainCamera")) return c;
				return all.Length > 0 ? all[0] : null;
			}
		}
		static Camera[] allCameras { get { return Array.FindAll(Array.ConvertAll(FindObjectsOfType(typeof(Camera)), o => (Camera)o), c => c.enabled); } }

		float pixelWidth { get { return (targetTexture != null ? targetTexture.width : Screen.width) * rect.width; } }
		float pixelHeight { get { return (targetTexture != null ? targetTexture.height : Screen.height) * rect.height; } }
		Rect pixelRect { get { float w = targetTexture != null ? targetTexture.width : Screen.width, h = targetTexture != null ? targetTexture.height : Screen.height; return new Rect(rect.x * w, rect.y * h, pixelWidth, pixelHeight); } }
		public float aspect { get { return aspectSet ?? (pixelHeight > 0f ? pixelWidth / pixelHeight : 1f); } set { aspectSet = value; } }

		// Nothing draws; the target is only cleared to the background color.
		public void Render()
		{
			if (targetTexture != null && clearFlags == CameraClearFlags.SolidColor) targetTexture.Fill(backgroundColor);
		}

		Vector2 HalfSize(float distance)
		{
			float h = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * distance;
			return new Vector2(h * aspect, h);
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Rect pr = pixelRect;
			Vector2 half = HalfSize(p.z);
			float vx = (p.x - pr.x) / pr.width * 2f - 1f, vy = (p.y - pr.y) / pr.height * 2f - 1f;
			return transform.TransformPoint(new Vector3(vx * half.x, vy * half.y, p.z));
		}
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (w - transform.position);
			Rect pr = pixelRect;
			Vector2 half = HalfSize(local.z);
			float vx = half.x != 0f ? local.x / half.x : 0f, vy = half.y != 0f ? local.y / half.y : 0f;
			return new Vector3(pr.x + (vx + 1f) * 0.5f * pr.width, pr.y + (vy + 1f) * 0.5f * pr.height, local.z);
		}
		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 origin = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane));
			Vector3 dir = orthographic ? transform.forward : origin - transform.position;
			return new Ray(origin, dir);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer { }

	public sealed class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public class ParticleSystem : Component
	{
		/// <summary>
		/// Play and Stop are empty here, whereas in Unity they start and stop the system's
		/// emission.
		/// </summary>
		public void Play() { }
		public void Stop() { }
	}

	public class Material : Object
	{
		/// <summary>
		/// The shader source is ignored and SetFloat stores nothing, whereas Unity builds the
		/// material from it and keeps property values.
		/// </summary>
		public Material(string contents) { }
		public void SetFloat(string propertyName, float value) { }
		/// <summary>
		/// Always true in this stub, whereas Unity returns false when the pass cannot be used.
		/// </summary>
		public bool SetPass(int pass) { return true; }
	}

	public enum TextureFormat { ARGB32 = 5 }

	public class Texture : Object
	{
		internal int w, h;
		internal Color[] pixels;
		public int width { get { return w; } }
		public int height { get { return h; } }

		internal void Allocate(int width, int height, Color fill)
		{
			w = width;
			h = height;
			pixels = new Color[width * height];
			Fill(fill);
		}
		internal void Fill(Color c) { for (int i = 0; i < pixels.Length; i++) pixels[i] = c; }
	}

	public class RenderTexture : Texture
	{
		// null is the screen, whose buffer stays black: nothing renders into it.
		public static RenderTexture active;
		internal static Texture screen;

		public RenderTexture(int width, int height, int depth) { Allocate(width, height, Color.black); }

		internal static Texture ActiveBuffer
		{
			get
			{
				if (active != null) return active;
				if (screen == null || screen.w != Screen.width || screen.h != Screen.height)
				{
					screen = new Texture();
					screen.Allocate(Screen.width, Screen.height, Color.black);
				}
				return screen;
			}
		}
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { Allocate(width, height, Color.clear); }
		/// <summary>
		/// Format and mipmap flag are ignored here, whereas Unity allocates the texture in that
		/// format and with mip levels when asked.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

		/// <summary>
		/// Out-of-range coordinates are always clamped here, whereas Unity clamps or repeats them
		/// according to the texture's wrap mode.
		/// </summary>
		public Color GetPixel(int x, int y) { return pixels[Mathf.Clamp(y, 0, h - 1) * w + Mathf.Clamp(x, 0, w - 1)]; }
		public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < w && y < h) pixels[y * w + x] = color; }
		public Color[] GetPixels() { return (Color[])pixels.Clone(); }
		public void SetPixels(Color[] colors)
		{
			if (colors.Length != pixels.Length) throw new ArgumentException("Texture2D.SetPixels: array size does not match the texture");
			colors.CopyTo(pixels, 0);
		}
		/// <summary>
		/// Empty because pixel writes land directly in the buffer that reads use, whereas Unity
		/// uploads the changes to the GPU here.
		/// </summary>
		public void Apply() { }

		// Copies from RenderTexture.active (or the screen) into this texture at (destX, destY).
		public void ReadPixels(Rect source, int destX, int destY)
		{
			Texture src = RenderTexture.ActiveBuffer;
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++)
				{
					int sx = (int)source.x + x, sy = (int)source.y + y;
					if (sx >= 0 && sy >= 0 && sx < src.w && sy < src.h) SetPixel(destX + x, destY + y, src.pixels[sy * src.w + sx]);
				}
		}

		// A real PNG (8-bit RGBA); row 0 of the texture is the bottom row of the image.
		public byte[] EncodeToPNG()
		{
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Optimal, true))
				for (int y = h - 1; y >= 0; y--)
				{
					byte[] row = new byte[1 + w * 4];
					for (int x = 0; x < w; x++)
					{
						Color32 c = pixels[y * w + x];
						row[1 + x * 4] = c.r;
						row[2 + x * 4] = c.g;
						row[3 + x * 4] = c.b;
						row[4 + x * 4] = c.a;
					}
					z.Write(row, 0, row.Length);
				}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			BigEndian(header, 0, w);
			BigEndian(header, 4, h);
			header[8] = 8;
			header[9] = 6;
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void BigEndian(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] b = new byte[12 + data.Length];
			BigEndian(b, 0, data.Length);
			for (int i = 0; i < 4; i++) b[4 + i] = (byte)type[i];
			data.CopyTo(b, 8);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < 8 + data.Length; i++)
			{
				crc ^= b[i];
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			BigEndian(b, 8 + data.Length, (int)~crc);
			s.Write(b, 0, b.Length);
		}
	}

	// No drawing: the immediate-mode calls are accepted and do nothing.
	public static class GL
	{
		public const int QUADS = 7;
		public static void Begin(int mode) { }
		public static void End() { }
		public static void Vertex3(float x, float y, float z) { }
		public static void LoadOrtho() { }
		public static void PushMatrix() { }
		public static void PopMatrix() { }
	}
}
