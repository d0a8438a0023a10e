// Stand-in for the Unity engine's values, input, components and Android bridge (not rebuilt):
// input, screen, quality and network come from Engine's host controls; sound, logs and device
// calls are reported to Engine.events.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public static Vector3 zero = new Vector3(0, 0, 0);
		public static Vector3 one = new Vector3(1, 1, 1);

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static bool operator ==(Vector3 a, Vector3 b) { return Distance(a, b) < 1e-5f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			return a + (b - a) * t;
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}
	}

	public struct Quaternion
	{
		/// <summary>
		/// identity here is the default of a struct with no fields, unlike Unity, where identity is
		/// the rotation (0, 0, 0, 1).
		/// </summary>
		public static Quaternion identity = new Quaternion();
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color cyan { get { return new Color(0, 1, 1); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f); } }
		public static Color white { get { return new Color(1, 1, 1); } }
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }
		public static float Abs(float f) { return Math.Abs(f); }
		public static int Clamp(int value, int min, int max) { return Math.Clamp(value, min, max); }
		public static float Log(float f) { return (float)Math.Log(f); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>A whole number from min up to, not including, max.</summary>
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode { LeftArrow, RightArrow }

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		public static Vector3 mousePosition { get { return Engine.mousePosition; } }
		public static int touchCount { get { return Engine.touches.Count; } }
		/// <summary>
		/// In this stub only button 0 can ever read as held; Unity also reports the other mouse
		/// buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && Engine.mouseButton; }
		public static bool GetKey(KeyCode key) { return Engine.keys.Contains(key); }
		public static Touch GetTouch(int index) { return new Touch { position = Engine.touches[index] }; }
	}

	public static class Screen
	{
		public static int width { get { return Engine.screenWidth; } }
		public static int height { get { return Engine.screenHeight; } }
	}

	public static class QualitySettings
	{
		public static int GetQualityLevel() { return Engine.qualityLevel; }
	}

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static NetworkReachability internetReachability { get { return Engine.reachability; } }
	}

	public static class Debug
	{
		/// <summary>
		/// A null message throws here, whereas Unity logs it as Null.
		/// </summary>
		public static void Log(object message) { Engine.Log(message.ToString()); }
		/// <summary>
		/// Draws nothing and only counts the call, unlike Unity, which draws the line in the Scene
		/// view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { Engine.linesDrawn++; }
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip) { }
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class Sprite : Object { }

	public class Texture2D : Object { }

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { return offsets.GetValueOrDefault(propertyName); }
	}

	public class Renderer : Behaviour
	{
		public Material sharedMaterial;
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
		public Sprite sprite;
	}

	public class Animation : Behaviour
	{
		/// <summary>
		/// Stays true until Stop, unlike Unity, where it turns false once a non-looping clip ends.
		/// </summary>
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleSystem : Component { }

	public class Collider2D : Behaviour { }

	public class BoxCollider : Behaviour { }

	public enum FFTWindow { BlackmanHarris }

	public class AudioClip : Object
	{
		public float length;
	}

	/// <summary>Plays nothing aloud: each Play is reported, and the clip counts as playing for its length.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		float playedAt;

		public bool isPlaying { get { return clip != null && Time.time < playedAt + clip.length; } }

		public void Play()
		{
			playedAt = Time.time;
			Engine.Log("sound " + (clip == null ? "none" : clip.name));
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			Engine.Log("sound " + oneShot.name);
		}

		/// <summary>Nothing is heard, so every bin is silent.</summary>
		public float[] GetSpectrumData(int numSamples, int channel, FFTWindow window) { return new float[numSamples]; }
	}

	public static class AndroidJNI
	{
		public static int AttachCurrentThread() { return 0; }
	}

	/// <summary>The device: each call is reported with its arguments.</summary>
	public class AndroidJavaObject : IDisposable
	{
		protected readonly string className;

		public AndroidJavaObject(string className)
		{
			this.className = className;
		}

		public void Dispose() { }

		public override string ToString() { return className; }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		/// <summary>
		/// Reads no Java field: it returns a new object named after the class and field joined by a
		/// dot, and any T other than AndroidJavaObject fails the cast.
		/// </summary>
		public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject(className + "." + fieldName); }

		public void CallStatic(string methodName, params object[] args)
		{
			Engine.Log("android " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
	}
}
