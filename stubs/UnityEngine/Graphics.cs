// Plain stand-in for the Unity engine: textures with real pixels, sprites, renderers, materials, camera;
// nothing is drawn.
using System;

namespace UnityEngine {
	public enum TextureFormat { ARGB32, RGB24 }

	public class Texture : Object {
		protected int w, h;
		public int width => w;
		public int height => h;
	}

	public class Texture2D : Texture {
		Color[] px;
		public Texture2D(int width, int height) : this(width, height, TextureFormat.ARGB32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipChain) {
			w = width; h = height; px = new Color[w * h];
		}
		public Color GetPixel(int x, int y) => px[Math.Clamp(y, 0, h - 1) * w + Math.Clamp(x, 0, w - 1)];
		public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < w && y < h) px[y * w + x] = c; }
		public Color[] GetPixels(int x, int y, int bw, int bh) {
			var r = new Color[bw * bh];
			for (int j = 0; j < bh; j++) for (int i = 0; i < bw; i++) r[j * bw + i] = GetPixel(x + i, y + j);
			return r;
		}
		public void SetPixels(Color[] colors) => SetPixels(0, 0, w, h, colors);
		public void SetPixels(int x, int y, int bw, int bh, Color[] colors) {
			for (int j = 0; j < bh; j++) for (int i = 0; i < bw; i++) SetPixel(x + i, y + j, colors[j * bw + i]);
		}
		public void Apply() { }
		// The screen holds nothing drawn: it reads as black.
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true) {
			for (int j = 0; j < (int)source.height; j++)
				for (int i = 0; i < (int)source.width; i++) SetPixel(destX + i, destY + j, new Color(0, 0, 0, 1));
		}
	}

	public class Sprite : Object {
		public Texture2D texture;
		public Rect rect;
		// Host constructor: a sprite showing the whole texture.
		public Sprite(Texture2D tex) { texture = tex; rect = new Rect(0, 0, tex.width, tex.height); name = tex.name; }
	}

	public class Shader : Object {
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class Material : Object {
		public Shader shader;
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset, mainTextureScale = new Vector2(1, 1);
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material m) {
			shader = m.shader; color = m.color; mainTexture = m.mainTexture;
			mainTextureOffset = m.mainTextureOffset; mainTextureScale = m.mainTextureScale; name = m.name;
		}
		public bool SetPass(int pass) => true;
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material sharedMaterial;
		[NonSerialized] bool own;
		// As the engine: the first use gives this renderer its own copy of the shared material.
		public Material material {
			get {
				if (!own) { sharedMaterial = sharedMaterial is null ? new Material((Shader)null) : new Material(sharedMaterial); own = true; }
				return sharedMaterial;
			}
			set { sharedMaterial = value; own = true; }
		}
	}
	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
	}
	public class MeshRenderer : Renderer { }
	public class Mesh : Object { public Vector3[] vertices = new Vector3[0]; }
	public class MeshFilter : Component { public Mesh sharedMesh; }

	public static class GL {
		public const int QUADS = 7;
		public static void PushMatrix() { }
		public static void PopMatrix() { }
		public static void LoadOrtho() { }
		public static void MultMatrix(Matrix4x4 m) { }
		public static void Begin(int mode) { }
		public static void End() { }
		public static void TexCoord2(float x, float y) { }
		public static void Vertex3(float x, float y, float z) { }
	}

	public static class Graphics {
		// Drawn in OnGUI, it is recorded with the GUI pass.
		public static void DrawTexture(Rect screenRect, Texture texture) => GUI.DrawTexture(screenRect, texture);
	}

	// Orthographic: the screen centre is the camera's position; orthographicSize is half the height in world units.
	public class Camera : Behaviour {
		public float orthographicSize = 5;
		public bool orthographic = true;
		public static Camera main {
			get {
				foreach (var go in GameObject.FindGameObjectsWithTag("MainCamera"))
					if (go.GetComponent<Camera>() is Camera c) return c;
				return null;
			}
		}
		float PixelsPerUnit => Screen.height / (2 * orthographicSize);
		public Vector3 ScreenToWorldPoint(Vector3 p) {
			var c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) / PixelsPerUnit, c.y + (p.y - Screen.height / 2f) / PixelsPerUnit, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p) {
			var c = transform.position;
			return new Vector3((p.x - c.x) * PixelsPerUnit + Screen.width / 2f, (p.y - c.y) * PixelsPerUnit + Screen.height / 2f, p.z - c.z);
		}
	}
}
