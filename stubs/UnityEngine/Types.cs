// Headless stand-in for the Unity engine and the phone: value types, enums and the plain holders
// (sprites, textures, materials, sounds, text) that src/ uses. Nothing is drawn or played;
// the frame loop's `show` prints what these hold.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }

		// As in Unity: a vector too short to have a direction becomes zero.
		public void Normalize()
		{
			float m = (float)Math.Sqrt(x * x + y * y);
			if (m > 1e-5f) { x /= m; y /= m; } else { x = 0f; y = 0f; }
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Bounds
	{
		public Vector3 size;
	}

	public enum Space { World }
	public enum KeyCode { None = 0, Escape = 27 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum TouchScreenKeyboardType { Default }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	public class Sprite : Object
	{
		public Bounds bounds;
		public Sprite(string name, float width, float height)
		{
			this.name = name;
			bounds.size = new Vector3(width, height, 0f);
		}
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class TextAsset : Object { }

	public class Renderer : Component
	{
		Material own;
		// Each renderer has a material of its own, so a clone never shares its prefab's.
		public Material material => own ??= new Material();
		internal Texture shownTexture => own?.mainTexture != null && !own.mainTexture.destroyed ? own.mainTexture : null;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class AudioSource : Component
	{
		public float panLevel = 1f;
		// The phone would play the clip; the stand-in prints one line.
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			Console.WriteLine("sound " + clip?.name);
		}
	}
}

namespace UnityEngine.UI
{
	// Three scripts import this namespace and use nothing from it.
	internal static class Placeholder { }
}
