// Stand-in for the Unity engine: Resources and the assets (TextAsset, Texture2D, Sprite, Material, Font, WebCamTexture).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using BigGustave;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly string[] TextExtensions = { ".xml", ".txt", ".bytes", ".json", ".csv" };
		static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

		static TextAsset LoadText(string path)
		{
			foreach (string ext in TextExtensions)
			{
				string file = Path.Combine(Root, path + ext);
				if (File.Exists(file)) return new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
			}
			return null;
		}

		// Art that does not exist is a blank placeholder; a prefab is what the host registered.
		public static Object Load(string path, Type type)
		{
			if (path == null) return null;
			string name = Path.GetFileName(path);
			if (type == null || type == typeof(Object))
			{
				Object found = LoadText(path);
				if (found == null && Player.Prefabs.TryGetValue(path, out GameObject prefab)) found = prefab;
				if (found != null) return found;
				// A missing entry in a folder of text tables is missing; anything else is taken for a texture.
				string dir = Path.GetDirectoryName(path);
				if (!string.IsNullOrEmpty(dir) && Directory.Exists(Path.Combine(Root, dir))) return null;
				type = typeof(Texture2D);
			}
			if (type == typeof(TextAsset)) return LoadText(path);
			if (type == typeof(GameObject)) return Player.Prefabs.TryGetValue(path, out GameObject go) ? go : null;
			if (type == typeof(Texture2D) || type == typeof(Texture)) return new Texture2D(2, 2) { name = name };
			if (type == typeof(Sprite)) return new Sprite(new Texture2D(2, 2) { name = name }) { name = name };
			if (type == typeof(Material)) return new Material { name = name };
			if (type == typeof(AudioClip)) return new AudioClip { name = name };
			if (type == typeof(AnimationClip)) return new AnimationClip { name = name };
			if (type == typeof(Font)) return new Font(name);
			return null;
		}
		public static Object Load(string path) => Load(path, null);
		public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
		/// <summary>
		/// Does nothing here; Unity frees assets that nothing references any more.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	public class TextAsset : Object
	{
		readonly byte[] data;
		public TextAsset() : this("") { }
		public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text ?? ""); }
		internal TextAsset(byte[] bytes) { data = bytes; }
		public byte[] bytes => (byte[])data.Clone();
		// The text without a UTF-8 byte order mark, so XmlDocument.LoadXml takes it.
		public string text => data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF
			? Encoding.UTF8.GetString(data, 3, data.Length - 3) : Encoding.UTF8.GetString(data);
		public override string ToString() => text;
	}

	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12, PVRTC_RGB2 = 30, PVRTC_RGBA2 = 31, PVRTC_RGB4 = 32, PVRTC_RGBA4 = 33, ETC_RGB4 = 34 }

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		int w, h;
		Color32[] pixels;
		readonly bool opaque;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipChain)
		{
			this.format = format;
			opaque = format == TextureFormat.RGB24 || format == TextureFormat.RGB565 || format == TextureFormat.DXT1
				|| format == TextureFormat.PVRTC_RGB2 || format == TextureFormat.PVRTC_RGB4 || format == TextureFormat.ETC_RGB4;
			Resize(width, height);
		}
		public TextureFormat format { get; private set; }
		public override int width { get => w; set { } }
		public override int height { get => h; set { } }

		void Resize(int width, int height)
		{
			w = Math.Max(width, 1); h = Math.Max(height, 1);
			pixels = new Color32[w * h];
			if (opaque) Array.Fill(pixels, new Color32(0, 0, 0, 255));
		}

		// Unity's clamp wrap mode: coordinates outside the texture read the nearest edge.
		public Color GetPixel(int x, int y) => pixels[Math.Clamp(y, 0, h - 1) * w + Math.Clamp(x, 0, w - 1)];
		public void SetPixel(int x, int y, Color color)
		{
			if (x < 0 || y < 0 || x >= w || y >= h) return;
			Color32 c = color;
			if (opaque) c.a = 255;
			pixels[y * w + x] = c;
		}
		public Color[] GetPixels() { var r = new Color[pixels.Length]; for (int i = 0; i < r.Length; i++) r[i] = pixels[i]; return r; }
		public void SetPixels(Color[] colors) { for (int i = 0; i < colors.Length && i < pixels.Length; i++) SetPixel(i % w, i / w, colors[i]); }
		/// <summary>
		/// Both Apply overloads do nothing here; Unity uploads the pixel changes to the GPU, while
		/// in this stub GetPixel already sees them.
		/// </summary>
		public void Apply() { }
		public void Apply(bool updateMipmaps) { }

		// PNG rows run top to bottom; Unity's y runs bottom to top.
		public byte[] EncodeToPNG()
		{
			var builder = PngBuilder.Create(w, h, !opaque);
			for (int y = 0; y < h; y++)
				for (int x = 0; x < w; x++)
				{
					Color32 c = pixels[y * w + x];
					builder.SetPixel(new Pixel(c.r, c.g, c.b, c.a, false), x, h - 1 - y);
				}
			using var ms = new MemoryStream();
			builder.Save(ms);
			return ms.ToArray();
		}

		public bool LoadImage(byte[] data)
		{
			Png png;
			// Only PNG data decodes here; Unity's LoadImage also takes JPG, which this stub
			// rejects with false.
			try { png = Png.Open(data); }
			catch (Exception) { return false; }
			Resize(png.Width, png.Height);
			for (int y = 0; y < h; y++)
				for (int x = 0; x < w; x++)
				{
					Pixel p = png.GetPixel(x, h - 1 - y);
					pixels[y * w + x] = new Color32(p.R, p.G, p.B, opaque ? (byte)255 : p.A);
				}
			return true;
		}
	}

	public class Sprite : Object
	{
		public Sprite() { }
		public Sprite(Texture2D texture) { this.texture = texture; }
		public Texture2D texture { get; }
	}

	public class Font : Object
	{
		public Font() { }
		public Font(string name) { this.name = name; }
	}

	// Keeps every property set on it, by name; a copy made with new Material(other) has its own values.
	public class Material : Object
	{
		Dictionary<string, object> own = new Dictionary<string, object>();
		int owner;
		public Material() { }
		public Material(Material source) { own = new Dictionary<string, object>(source.props); name = source.name; }
		// Instantiate copies fields by reference; a copy takes its own values on first use.
		Dictionary<string, object> props
		{
			get
			{
				if (owner != GetInstanceID()) { own = new Dictionary<string, object>(own); owner = GetInstanceID(); }
				return own;
			}
		}

		/// <summary>
		/// True only for names set on this material; Unity asks the material's shader, so a
		/// property the shader declares counts even when unset.
		/// </summary>
		public bool HasProperty(string name) => props.ContainsKey(name);
		public void SetFloat(string name, float value) { props[name] = value; }
		public void SetInt(string name, int value) { props[name] = (float)value; }
		public void SetColor(string name, Color value) { props[name] = value; }
		public void SetVector(string name, Vector4 value) { props[name] = value; }
		public void SetTexture(string name, Texture value) { props[name] = value; }
		public void SetTextureScale(string name, Vector2 value) { props[name + "_Scale"] = value; }
		public void SetTextureOffset(string name, Vector2 value) { props[name + "_Offset"] = value; }

		public float GetFloat(string name) => props.TryGetValue(name, out object v) && v is float f ? f : 0f;
		public int GetInt(string name) => (int)GetFloat(name);
		public Color GetColor(string name) => props.TryGetValue(name, out object v) ? (v is Color c ? c : v is Vector4 x ? (Color)x : Color.white) : Color.white;
		public Vector4 GetVector(string name) => props.TryGetValue(name, out object v) ? (v is Vector4 x ? x : v is Color c ? (Vector4)c : Vector4.zero) : Vector4.zero;
		public Texture GetTexture(string name) => props.TryGetValue(name, out object v) ? v as Texture : null;
		public Vector2 GetTextureScale(string name) => props.TryGetValue(name + "_Scale", out object v) ? (Vector2)v : Vector2.one;
		public Vector2 GetTextureOffset(string name) => props.TryGetValue(name + "_Offset", out object v) ? (Vector2)v : Vector2.zero;

		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
		public Vector2 mainTextureScale { get => GetTextureScale("_MainTex"); set => SetTextureScale("_MainTex", value); }
		public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
	}

	public struct WebCamDevice
	{
		public string name { get; internal set; }
		public bool isFrontFacing { get; internal set; }
	}

	// One stand-in camera; while playing it reports the asked size and gives a blank picture.
	public class WebCamTexture : Texture
	{
		int askedWidth = 640, askedHeight = 480;
		public static WebCamDevice[] devices => new[] { new WebCamDevice { name = "Camera", isFrontFacing = false } };
		public WebCamTexture() { deviceName = devices[0].name; }
		public WebCamTexture(string deviceName) { this.deviceName = deviceName; }
		public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight)
		{
			this.deviceName = deviceName;
			if (requestedWidth > 0) askedWidth = requestedWidth;
			if (requestedHeight > 0) askedHeight = requestedHeight;
		}
		public string deviceName { get; set; }
		public bool isPlaying { get; private set; }
		public int videoRotationAngle => 0;
		public bool videoVerticallyMirrored => false;
		// Unity reports 16 x 16 until the first frame arrives.
		public override int width { get => isPlaying ? askedWidth : 16; set { } }
		public override int height { get => isPlaying ? askedHeight : 16; set { } }
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
		public Color GetPixel(int x, int y) => Color.black;
		public Color[] GetPixels() => new Color[width * height];
	}
}
