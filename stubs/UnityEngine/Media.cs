// Stand-in for the Unity engine's media: Animation (named clips with a length and a wrap mode),
// AudioSource (no sound device), blank assets (clips, textures with a real blank PNG, sprites,
// materials), meshes whose CombineMeshes really combines vertices, and WWW reading file:// URLs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public class AnimationClip : Object
	{
		public float length = 1;
		public WrapMode wrapMode = WrapMode.Once;
	}

	public class AnimationState
	{
		public string name { get; internal set; }
		public AnimationClip clip { get; internal set; }
		public float speed { get; set; } = 1;
		public float length { get { return clip.length; } }
		public WrapMode wrapMode { get; set; }
		internal bool playing;
		internal float startedAt;
	}

	public class Animation : Behaviour, IEnumerable
	{
		/// <summary>The default clip, and every clip by its name.</summary>
		public AnimationClip clip;
		public List<AnimationClip> clips = new List<AnimationClip>();
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out var state))
				{
					AnimationClip c = clips.FirstOrDefault(x => x.name == name) ?? (clip != null && clip.name == name ? clip : null);
					if (c == null) return null;
					states[name] = state = new AnimationState { name = name, clip = c, wrapMode = c.wrapMode };
				}
				return state;
			}
		}

		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }
		public bool Play(string name, PlayMode mode)
		{
			AnimationState state = this[name];
			if (state == null) return false;
			// Every state stops, whatever the mode, since this stub has no layers.
			foreach (var s in states.Values) s.playing = false;
			state.playing = true;
			state.startedAt = Time.time;
			return true;
		}
		/// <summary>
		/// The fade length is ignored: the named clip starts at once, with no blending.
		/// </summary>
		public void CrossFade(string name, float fadeLength) { Play(name); }
		public void CrossFade(string name, float fadeLength, PlayMode mode) { Play(name, mode); }
		public void Stop() { foreach (var s in states.Values) s.playing = false; }
		public void Stop(string name) { if (states.TryGetValue(name, out var s)) s.playing = false; }

		/// <summary>A one-shot clip stops playing once its length has passed at its speed.</summary>
		public bool IsPlaying(string name)
		{
			if (!states.TryGetValue(name, out var s) || !s.playing) return false;
			if (s.wrapMode == WrapMode.Loop || s.wrapMode == WrapMode.PingPong || s.wrapMode == WrapMode.ClampForever) return true;
			return (Time.time - s.startedAt) * Math.Abs(s.speed) < s.length;
		}

		public IEnumerator GetEnumerator()
		{
			foreach (var c in clips) { var s = this[c.name]; }
			return states.Values.ToList().GetEnumerator();
		}
	}

	public class AudioClip : Object
	{
		public float length = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute;
		public bool playOnAwake = true;
		public float volume = 1, pitch = 1;
		bool playing;
		float playStart;

		public bool isPlaying
		{
			// Volume and pitch change nothing here, and a clip counts as playing for its length in
			// game time. With no clip, Play still reports playing, where Unity plays nothing.
			get { return playing && (loop || clip == null || (Time.time - playStart) < clip.length); }
		}
		public void Play() { playing = true; playStart = Time.time; }
		public void Stop() { playing = false; }
	}

	public enum TextureFormat { RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

	public class Texture : Object
	{
		public virtual int width { get; protected set; }
		public virtual int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

		public void Apply() { }
		/// <summary>
		/// Copies nothing, so EncodeToPNG still gives a white image rather than the screen's
		/// pixels.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY) { }

		/// <summary>A real PNG of the texture's size, all white.</summary>
		public byte[] EncodeToPNG()
		{
			var raw = new MemoryStream();
			using (var z = new ZLibStream(raw, CompressionLevel.Fastest, true))
			{
				byte[] row = new byte[1 + width * 4];
				for (int i = 1; i < row.Length; i++) row[i] = 255;
				for (int y = 0; y < height; y++) z.Write(row, 0, row.Length);
			}
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			var header = new MemoryStream();
			WriteInt(header, width); WriteInt(header, height);
			header.Write(new byte[] { 8, 6, 0, 0, 0 }, 0, 5);
			Chunk(png, "IHDR", header.ToArray());
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void WriteInt(Stream s, int v) { s.Write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }, 0, 4); }

		static void Chunk(Stream s, string type, byte[] data)
		{
			WriteInt(s, data.Length);
			byte[] body = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
			s.Write(body, 0, body.Length);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			WriteInt(s, (int)~crc);
		}
	}

	public class Sprite : Object
	{
		/// <summary>
		/// The texture, rect and pivot are ignored, and the sprite is blank.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite(); }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) { return Create(texture, rect, pivot); }
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];

		public void CombineMeshes(CombineInstance[] combine)
		{
			vertices = combine.Where(c => c.mesh != null)
				.SelectMany(c => c.mesh.vertices.Select(c.transform.MultiplyPoint)).ToArray();
		}
	}

	public struct CombineInstance
	{
		public Mesh mesh { get; set; }
		public Matrix4x4 transform { get; set; }
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		public Mesh mesh { get { return sharedMesh; } set { sharedMesh = value; } }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();

		/// <summary>The world box of the object's mesh, or a unit box at its position.</summary>
		public Bounds bounds
		{
			get
			{
				Mesh mesh = go.GetComponent<MeshFilter>()?.sharedMesh;
				if (mesh == null || mesh.vertices.Length == 0) return new Bounds(transform.position, Vector3.one);
				var m = transform.localToWorldMatrix;
				var b = new Bounds(m.MultiplyPoint(mesh.vertices[0]), Vector3.zero);
				foreach (var v in mesh.vertices) b.Encapsulate(new Bounds(m.MultiplyPoint(v), Vector3.zero));
				return b;
			}
		}
	}

	public class MeshRenderer : Renderer { }

	public class WWWForm
	{
		public readonly Dictionary<string, string> fields = new Dictionary<string, string>();
		public readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
		public void AddField(string fieldName, string value) { fields[fieldName] = value; }
		public void AddBinaryData(string fieldName, byte[] contents, string fileName) { files[fieldName] = contents; }
	}

	/// <summary>Reads file:// URLs; any other address ends with an error (no network here).</summary>
	public class WWW
	{
		public byte[] bytes { get; private set; }
		public string error { get; private set; }
		public bool isDone { get { return true; } }
		public float progress { get { return 1; } }
		/// <summary>
		/// Each read gives a new blank 128 by 128 texture, not the image the bytes hold.
		/// </summary>
		public Texture2D texture { get { return new Texture2D(128, 128); } }

		public WWW(string url)
		{
			string path = url.StartsWith("file://") ? url.Substring(7) : null;
			if (path != null && File.Exists(path)) bytes = File.ReadAllBytes(path);
			else { bytes = new byte[0]; error = "Cannot resolve destination host"; }
		}

		public void LoadImageIntoTexture(Texture2D tex) { }
		public void Dispose() { }
	}
}
