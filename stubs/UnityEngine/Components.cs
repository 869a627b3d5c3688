// Stand-in for Unity's engine (not Unity): built-in components and assets. Most only hold state;
// art and sound are blank placeholders.
using System;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public float mass { get; set; } = 1;
		public bool useGravity { get; set; } = true;
		internal Vector3 force;
		/// <summary>The force acts over the next physics step: velocity grows by force / mass × step.</summary>
		public void AddForce(Vector3 f) => force += f;
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity { get; set; }
		public float gravityScale { get; set; } = 1;
	}

	public class Collider2D : Behaviour { }
	public class BoxCollider : Component
	{
		public Vector3 size { get; set; } = Vector3.one;
	}
	public class TerrainCollider : Component { }

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public Collision(GameObject other, Vector3 point)
		{
			gameObject = other;
			contacts = new[] { new ContactPoint { point = point } };
		}
		public GameObject gameObject { get; }
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
		public ContactPoint[] contacts { get; }
	}

	public class Collision2D
	{
		public Collision2D(GameObject other) { gameObject = other; }
		public GameObject gameObject { get; }
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
			new AudioClip { name = name, length = (float)lengthSamples / frequency };
	}

	/// <summary>Plays silently: isPlaying stays true for the clip's length in real time.</summary>
	public class AudioSource : Behaviour
	{
		float until = -1;
		public AudioClip clip { get; set; }
		public bool isPlaying => Time.realtimeSinceStartup < until;
		public void Play() => until = clip == null ? -1 : Time.realtimeSinceStartup + clip.length;
		public void Stop() => until = -1;
	}

	public class LineRenderer : Component
	{
		Vector3[] positions = new Vector3[0];
		public int positionCount => positions.Length;
		public void SetVertexCount(int count) => Array.Resize(ref positions, count);
		public void SetPosition(int index, Vector3 position) => positions[index] = position;
		public Vector3 GetPosition(int index) => positions[index];
	}

	public class Terrain : Component
	{
		public TerrainData terrainData { get; set; }
	}

	/// <summary>A square heightmap of 0..1 samples, heights[y, x], scaled by size.y.</summary>
	public class TerrainData : Object
	{
		float[,] heights = new float[33, 33];
		/// <summary>
		/// Any size is accepted here and the array is replaced, whereas Unity rounds the resolution
		/// to a power of two plus one and clamps it.
		/// </summary>
		public int heightmapResolution
		{
			get => heights.GetLength(0);
			set => heights = new float[value, value];
		}
		public int heightmapWidth => heights.GetLength(1);
		public int heightmapHeight => heights.GetLength(0);
		public Vector3 size { get; set; } = new Vector3(1000, 600, 1000);

		public float[,] GetHeights(int xBase, int yBase, int width, int height)
		{
			var r = new float[height, width];
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++) r[y, x] = heights[yBase + y, xBase + x];
			return r;
		}
		public void SetHeights(int xBase, int yBase, float[,] values)
		{
			for (int y = 0; y < values.GetLength(0); y++)
				for (int x = 0; x < values.GetLength(1); x++) heights[yBase + y, xBase + x] = values[y, x];
		}
		/// <summary>The height at sample (x, y) in world units.</summary>
		public float GetHeight(int x, int y) => heights[y, x] * size.y;
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; }
	}

	public class Texture : Object { }
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public int width { get; }
		public int height { get; }
	}

	public class TextMesh : Component
	{
		public string text { get; set; }
	}

	public class ParticleSystem : Component { }
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color { get; set; } = Color.white;
	}

	public class Text : Graphic
	{
		public string text { get; set; } = "";
		public int fontSize { get; set; } = 14;
	}

	public class Image : Graphic { }

	public class Slider : Behaviour
	{
		/// <summary>
		/// Any value is stored, with no onValueChanged event, whereas Unity's Slider clamps to
		/// minValue..maxValue (0..1 by default) and raises onValueChanged.
		/// </summary>
		public float value { get; set; }
	}
}
