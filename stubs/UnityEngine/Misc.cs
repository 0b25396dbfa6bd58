// Stand-in for the rest of UnityEngine that the game touches: Debug, Application, Screen,
// PlayerPrefs (a dictionary saved to a file), Resources (the host's table), Input (fed by the
// host), Camera, Canvas, the clipboard and the asset, audio, rendering and physics types. Rendering,
// audio output, physics and particles are not rebuilt: these types hold their state and draw or
// play nothing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Net.Http;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Engine.LogSink("" + message); }
		public static void LogWarning(object message) { Engine.LogSink("Warning: " + message); }
		public static void LogError(object message) { Engine.LogSink("Error: " + message); }
		/// <summary>
		/// The context argument is ignored here, while Unity uses it to point the Console entry at
		/// that object.
		/// </summary>
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogException(Exception exception) { Engine.LogSink("Exception: " + exception); }
	}

	public enum RuntimePlatform { IPhonePlayer = 8, Android = 11 }

	public enum SystemLanguage
	{
		Arabic = 1, Chinese = 6, English = 10, French = 14, German, Indonesian = 20, Italian, Japanese, Korean,
		Portuguese = 28, Russian = 30, Spanish = 34, Thai = 36, Turkish, Vietnamese = 39, ChineseSimplified, ChineseTraditional
	}

	public static class Application
	{
		public static bool isPlaying = true;
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string identifier = "com.example.blockpuzzle";
		public static string productName = "Block Puzzle";
		public static string version = "1.0";
		public static string unityVersion = "2018.4.0f1";
		static string sData;
		/// <summary>Where PlayerPrefs and the game's files live; the host or a test may point it elsewhere.</summary>
		public static string persistentDataPath
		{
			// Unity's path is fixed per platform and read-only. Here it defaults to a folder under
			// the system temp directory, created on first read, and the setter can move it.
			get { if (sData == null) { sData = Path.Combine(Path.GetTempPath(), "blockpuzzle-data"); Directory.CreateDirectory(sData); } return sData; }
			set { sData = value; Directory.CreateDirectory(value); }
		}
		public static string dataPath { get { return Path.Combine(persistentDataPath, "Data"); } }
		public static SystemLanguage systemLanguage
		{
			get
			{
				CultureInfo c = CultureInfo.CurrentCulture;
				switch (c.TwoLetterISOLanguageName)
				{
					// Languages not in this switch, such as Arabic, Thai or Turkish, give English
					// here, while Unity reports the device's own language.
					case "zh": return c.Name.Contains("TW") || c.Name.Contains("HK") || c.Name.Contains("Hant") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
					case "ja": return SystemLanguage.Japanese;
					case "ko": return SystemLanguage.Korean;
					case "fr": return SystemLanguage.French;
					case "de": return SystemLanguage.German;
					case "es": return SystemLanguage.Spanish;
					case "ru": return SystemLanguage.Russian;
					case "pt": return SystemLanguage.Portuguese;
					case "it": return SystemLanguage.Italian;
					default: return SystemLanguage.English;
				}
			}
		}
		/// <summary>Every URL the game opens (the host prints them).</summary>
		public static readonly List<string> OpenedUrls = new List<string>();
		/// <summary>
		/// Nothing is opened, unlike Unity, which hands the address to the system; the address is
		/// only recorded and logged.
		/// </summary>
		public static void OpenURL(string url) { OpenedUrls.Add(url); Debug.Log("OpenURL " + url); }
		public static void CaptureScreenshot(string filename) { ScreenCapture.CaptureScreenshot(filename); }
	}

	public static class ScreenCapture
	{
		public static void CaptureScreenshot(string filename)
		{
			string path = Path.IsPathRooted(filename) ? filename : Path.Combine(Application.persistentDataPath, filename);
			File.WriteAllBytes(path, new Texture2D(Screen.width, Screen.height).EncodeToPNG());
		}
	}

	public struct Resolution { }

	public static class Screen
	{
		/// <summary>
		/// These are fixed, writable fields, while Unity's width and height are read-only and
		/// report the real display.
		/// </summary>
		public static int width = 720, height = 1280;
		/// <summary>
		/// This Resolution has no fields, so it gives no width, height or refresh rate, unlike
		/// Unity's.
		/// </summary>
		public static Resolution currentResolution { get { return new Resolution(); } }
	}

	/// <summary>A dictionary saved to a file under Application.persistentDataPath.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> sData;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }
		static Dictionary<string, object> Data
		{
			get
			{
				if (sData != null) return sData;
				sData = new Dictionary<string, object>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						string[] p = line.Split(new[] { '\t' }, 3);
						if (p.Length < 3) continue;
						string key = Uri.UnescapeDataString(p[1]), v = Uri.UnescapeDataString(p[2]);
						sData[key] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture) : p[0] == "f" ? (object)float.Parse(v, CultureInfo.InvariantCulture) : v;
					}
				return sData;
			}
		}
		/// <summary>Forgets what was read so the next access reads the file again (a new process).</summary>
		public static void Reload() { sData = null; }
		public static bool HasKey(string key) { return Data.ContainsKey(key); }
		public static void DeleteKey(string key) { Data.Remove(key); Save(); }
		public static void DeleteAll() { Data.Clear(); Save(); }
		/// <summary>
		/// Each change is written to the file at once, while Unity keeps changes in memory until
		/// Save or quitting.
		/// </summary>
		public static void SetInt(string key, int value) { Data[key] = value; Save(); }
		public static void SetFloat(string key, float value) { Data[key] = value; Save(); }
		public static void SetString(string key, string value) { Data[key] = value; Save(); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Data.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float defaultValue) { return Data.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Data.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void Save()
		{
			var lines = Data.Select(kv => (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Uri.EscapeDataString(kv.Key) + "\t" +
				Uri.EscapeDataString(Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
			File.WriteAllLines(FilePath, lines);
		}
	}

	/// <summary>Resources.Load from the host's table; unknown names give null as in Unity.</summary>
	public static class Resources
	{
		public static readonly Dictionary<string, Func<Object>> Table = new Dictionary<string, Func<Object>>();
		static readonly Dictionary<string, Object> sLoaded = new Dictionary<string, Object>();
		public static Object Load(string path)
		{
			if (sLoaded.TryGetValue(path, out Object o) && o != null) return o;
			if (!Table.TryGetValue(path, out Func<Object> make)) return null;
			return sLoaded[path] = make();
		}
		public static T Load<T>(string path) where T : Object { return Load(path) as T; }
		public static Object Load(string path, Type type) { Object o = Load(path); return type.IsInstanceOfType(o) ? o : null; }
		public static T[] FindObjectsOfTypeAll<T>() where T : Object { return Object.FindObjectsOfType<T>(); }
	}

	public class TextAsset : Object
	{
		readonly string mText;
		public TextAsset(string text) { mText = text; }
		public string text { get { return mText; } }
		public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(mText); } }
	}

	public enum KeyCode { Escape = 27, Alpha0 = 48, Alpha1, Mouse0 = 323 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	/// <summary>Key, mouse and touch state, fed by the host a frame at a time.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> sHeld = new HashSet<KeyCode>(), sDown = new HashSet<KeyCode>(), sUp = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> sNextDown = new HashSet<KeyCode>(), sNextUp = new HashSet<KeyCode>();
		static readonly List<Touch> sTouches = new List<Touch>();
		public static Vector3 mousePosition;
		public static Vector3 acceleration;

		internal static void ResetAll() { sHeld.Clear(); sDown.Clear(); sUp.Clear(); sNextDown.Clear(); sNextUp.Clear(); sTouches.Clear(); }
		/// <summary>Presses a key now; it is down this coming frame and released the frame after.</summary>
		public static void PressKey(KeyCode key) { sNextDown.Add(key); }
		public static void ReleaseKey(KeyCode key) { sNextUp.Add(key); }
		/// <summary>Keeps a pressed key held past its first frame, until ReleaseKey (a mouse button during a drag).</summary>
		public static void HoldKey(KeyCode key) { sNextUp.Remove(key); }
		public static void SetTouches(params Touch[] touches) { sTouches.Clear(); sTouches.AddRange(touches); }

		internal static void BeginFrame()
		{
			sDown.Clear(); sUp.Clear();
			foreach (KeyCode k in sHeld.ToList()) if (!sNextUp.Contains(k) && !sNextDown.Contains(k)) { }
			foreach (KeyCode k in sNextUp) { sHeld.Remove(k); sUp.Add(k); }
			foreach (KeyCode k in sNextDown) { sHeld.Add(k); sDown.Add(k); }
			sNextUp.Clear();
			// a key press lasts one frame: its release comes with the next frame
			foreach (KeyCode k in sNextDown) sNextUp.Add(k);
			sNextDown.Clear();
		}
		internal static void EndFrame() { }

		public static bool GetKeyDown(KeyCode key) { return sDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return sUp.Contains(key); }
		public static bool GetMouseButton(int button) { return sHeld.Contains(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonDown(int button) { return sDown.Contains(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp(int button) { return sUp.Contains(KeyCode.Mouse0 + button); }
		public static int touchCount { get { return sTouches.Count; } }
		public static Touch GetTouch(int index) { return sTouches[index]; }
	}

	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 6.4f;
		public float depth;
		public int cullingMask = -1;
	}

	public class Canvas : Behaviour
	{
		public int sortingOrder;
		public bool overrideSorting;
		public Canvas rootCanvas { get { Canvas c = this; for (Transform t = transform.parent; t != null; t = t.parent) { Canvas p = t.GetComponent<Canvas>(); if (p != null) c = p; } return c; } }
	}

	public static class RectTransformUtility
	{
		/// <summary>Maps a screen point into the rectangle's local space, the screen centre being the canvas origin.</summary>
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			Vector3 world;
			ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out world);
			Vector3 local = rect.InverseTransformPoint(world);
			localPoint = new Vector2(local.x, local.y);
			// The camera argument is ignored and the result is always true, even where Unity would
			// report that the point misses the rectangle's plane.
			return true;
		}
		public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
		{
			Canvas canvas = rect.GetComponentInParent<Canvas>();
			Transform root = canvas != null ? canvas.rootCanvas.transform : rect.root;
			worldPoint = root.TransformPoint(new Vector3(screenPoint.x - Screen.width / 2f, screenPoint.y - Screen.height / 2f, 0));
			worldPoint.z = rect.position.z;
			return true;
		}
	}

	/// <summary>The system clipboard: the text is kept here, nothing outside reads it.</summary>
	public static class GUIUtility
	{
		public static string systemCopyBuffer { get; set; }
	}

	// ---- assets ----
	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}
	public enum TextureFormat { RGB24 = 3, RGBA32 = 4 }

	public class Texture2D : Texture
	{
		Color[] mPixels;
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipChain)
		{
			this.width = width; this.height = height;
			mPixels = new Color[Math.Max(0, width * height)];
		}
		/// <summary>
		/// There is no wrap mode: coordinates out of range index the flat array directly, landing
		/// on another row or throwing, where Unity clamps or repeats them.
		/// </summary>
		public Color GetPixel(int x, int y) { return mPixels[y * width + x]; }
		public void SetPixel(int x, int y, Color c) { mPixels[y * width + x] = c; }
		public Color[] GetPixels(int x, int y, int w, int h)
		{
			var r = new Color[w * h];
			for (int j = 0; j < h; j++) for (int i = 0; i < w; i++) r[j * w + i] = GetPixel(x + i, y + j);
			return r;
		}
		public void SetPixels(int x, int y, int w, int h, Color[] c)
		{
			for (int j = 0; j < h; j++) for (int i = 0; i < w; i++) SetPixel(x + i, y + j, c[j * w + i]);
		}
		/// <summary>Reads the (blank) screen: nothing is rendered here, so the pixels read are opaque black.</summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			for (int y = 0; y < (int)source.height && y + destY < height; y++)
				for (int x = 0; x < (int)source.width && x + destX < width; x++) SetPixel(x + destX, y + destY, new Color(0, 0, 0, 1));
		}
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { ReadPixels(source, destX, destY); }
		public void Apply() { }
		/// <summary>A real PNG file of the texture's pixels (uncompressed deflate blocks).</summary>
		public byte[] EncodeToPNG() { return Png.Encode(this); }
	}

	static class Png
	{
		internal static byte[] Encode(Texture2D t)
		{
			var raw = new MemoryStream();
			for (int y = t.height - 1; y >= 0; y--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < t.width; x++)
				{
					Color c = t.GetPixel(x, y);
					foreach (float f in new[] { c.r, c.g, c.b, c.a }) raw.WriteByte((byte)Math.Round(Mathf.Clamp01(f) * 255));
				}
			}
			var z = new MemoryStream();
			using (var zs = new System.IO.Compression.ZLibStream(z, System.IO.Compression.CompressionLevel.Fastest, true)) raw.WriteTo(zs);
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			var ihdr = new MemoryStream();
			WriteInt(ihdr, t.width); WriteInt(ihdr, t.height);
			ihdr.Write(new byte[] { 8, 6, 0, 0, 0 }, 0, 5);
			Chunk(png, "IHDR", ihdr.ToArray());
			Chunk(png, "IDAT", z.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}
		static uint Crc(byte[] data)
		{
			uint c = 0xFFFFFFFF;
			foreach (byte b in data)
			{
				c ^= b;
				for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
			}
			return ~c;
		}
		static void WriteInt(Stream s, int v) { s.Write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }, 0, 4); }
		static void Chunk(Stream s, string type, byte[] data)
		{
			WriteInt(s, data.Length);
			byte[] td = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
			s.Write(td, 0, td.Length);
			WriteInt(s, (int)Crc(td));
		}
	}

	public class RenderTexture : Texture { }

	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect;
		public bool packed;
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			// The pivot is dropped, while Unity stores it on the sprite.
			return new Sprite { texture = texture, rect = rect };
		}
	}

	public class Shader : Object { }
	public class Material : Object
	{
		public int renderQueue = 2000;
		/// <summary>
		/// The shader is ignored, so this material keeps none.
		/// </summary>
		public Material(Shader shader) { }
	}
	public class Font : Object
	{
		public Material material = new Material((Shader)null);
		public void RequestCharactersInTexture(string characters, int size) { }
		/// <summary>Every character has a fixed advance of 0.6 of the size: nothing is rasterised.</summary>
		public bool GetCharacterInfo(char ch, out CharacterInfo info, int size, FontStyle style)
		{
			info = new CharacterInfo { advance = (int)Math.Round(size * 0.6f) };
			return true;
		}
		public bool GetCharacterInfo(char ch, out CharacterInfo info, int size) { return GetCharacterInfo(ch, out info, size, FontStyle.Normal); }
	}
	public struct CharacterInfo
	{
		public int advance;
	}
	public class AudioClip : Object { public float length; }
	/// <summary>
	/// Always white, whatever the keys, where Unity interpolates the gradient.
	/// </summary>
	public class Gradient { public Color Evaluate(float t) { return Color.white; } }
	public class AnimationCurve
	{
		/// <summary>
		/// Returns t unchanged, as if every curve were a straight line, while Unity evaluates the
		/// curve's keys.
		/// </summary>
		public float Evaluate(float t) { return t; }
	}

	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest, Material mat) { }
	}

	// ---- components that hold state and draw, play or simulate nothing ----
	public class Renderer : Component
	{
		public Material material = new Material((Shader)null);
		public int sortingOrder;
	}
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class ParticleSystem : Component
	{
		bool mPlaying;
		public bool isPlaying { get { return mPlaying; } }
		public bool loop;
		public float startDelay;
		public EmissionModule emission { get { return new EmissionModule(this); } }
		public struct EmissionModule
		{
			readonly ParticleSystem mPs;
			internal EmissionModule(ParticleSystem ps) { mPs = ps; }
			public bool enabled { get { return mPs.mEmit; } set { mPs.mEmit = value; } }
		}
		internal bool mEmit = true;
		public float duration = 1, startLifetime = 1, time;
		public void Play() { Play(true); }
		/// <summary>
		/// withChildren is ignored and time never advances, so isPlaying stays true until Stop even
		/// when not looping, while Unity's ends once the system finishes.
		/// </summary>
		public void Play(bool withChildren) { mPlaying = true; }
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { mPlaying = false; }
	}

	public class Animator : Behaviour
	{
		public string CurrentState;
		public void Play(string stateName) { CurrentState = stateName; }
		public void CrossFade(string stateName, float duration) { CurrentState = stateName; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		bool mPlaying;
		float mStartedAt;
		/// <summary>True while a clip plays: a looping clip plays until stopped, another for its length.</summary>
		public bool isPlaying { get { return mPlaying && (loop || Time.time - mStartedAt < (clip == null ? 0 : clip.length)); } }
		public void Play() { mPlaying = true; mStartedAt = Time.time; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}
	public class BoxCollider : Collider { }
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier) { AddExplosionForce(explosionForce, explosionPosition, explosionRadius); }
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
		{
			Vector3 d = transform.position - explosionPosition;
			// Every body within the radius gets the full force, divided by mass and added to
			// velocity, where Unity's force falls off with distance; for example, force 10, mass 2
			// and distance 3 inside radius 5 adds a speed of 5 away from the centre.
			if (d.magnitude <= explosionRadius) velocity += d.normalized * explosionForce / mass;
		}
	}

	public static class Physics
	{
		/// <summary>No physics engine: colliders are found by distance from their transform's position.</summary>
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return Object.FindObjectsOfType<Collider>().Where(c => c.enabled && Vector3.Distance(c.transform.position, position) <= radius).ToArray();
		}
	}

	public enum DeviceType { Handheld = 1 }

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier = "00000000-standin-device";
		public static string deviceModel = "Stand-in Phone";
		public static string deviceName = "stand-in";
		public static DeviceType deviceType = DeviceType.Handheld;
		public static string operatingSystem = Environment.OSVersion.ToString();
		public static int systemMemorySize = 4096, graphicsMemorySize = 1024, processorCount = Environment.ProcessorCount, processorFrequency = 2000, graphicsShaderLevel = 50;
		public static string processorType = "stand-in CPU", graphicsDeviceName = "stand-in GPU", graphicsDeviceVendor = "none";
		public static string graphicsDeviceType = "Null";
	}

	public static class Handheld
	{
		public static int VibrateCount;
		/// <summary>
		/// Only counts and logs; nothing vibrates.
		/// </summary>
		public static void Vibrate() { VibrateCount++; Debug.Log("Handheld.Vibrate"); }
	}

	/// <summary>Hands on to .NET's HttpClient; with no network the request fails with an error, as offline.</summary>
	public class WWW
	{
		static readonly HttpClient sClient = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<HttpResponseMessage> mTask;
		byte[] mBytes;
		string mError;
		bool mDone;
		public WWW(string url) : this(url, (byte[])null) { }
		public WWW(string url, byte[] postData)
		{
			// a file:// address reads the local file, as Unity's WWW does
			if (url.StartsWith("file://"))
			{
				string path = url.Substring("file://".Length);
				if (File.Exists(path)) mBytes = File.ReadAllBytes(path); else mError = "Couldn't open file " + path;
				mDone = true;
				return;
			}
			try
			{
				mTask = postData == null ? sClient.GetAsync(url) : sClient.PostAsync(url, new ByteArrayContent(postData));
			}
			catch (Exception e) { mError = e.Message; mDone = true; }
		}
		public bool isDone
		{
			get
			{
				if (mDone) return true;
				if (!mTask.IsCompleted) return false;
				mDone = true;
				if (mTask.IsFaulted || mTask.IsCanceled) mError = mTask.Exception == null ? "canceled" : mTask.Exception.GetBaseException().Message;
				else if (!mTask.Result.IsSuccessStatusCode) mError = (int)mTask.Result.StatusCode + " " + mTask.Result.ReasonPhrase;
				else mBytes = mTask.Result.Content.ReadAsByteArrayAsync().Result;
				return true;
			}
		}
		public string error { get { return isDone ? mError : null; } }
		public byte[] bytes { get { return isDone && mBytes != null ? mBytes : new byte[0]; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
		/// <summary>
		/// Always a blank 2 by 2 texture whatever was downloaded, while Unity decodes the image
		/// bytes.
		/// </summary>
		public Texture2D texture { get { return new Texture2D(2, 2); } }
		public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? ""); }
	}

	// ---- the phone's Java side: not here. Calls are logged and return plain values. ----
	public class AndroidJavaException : Exception { }

	public class AndroidJavaObject : IDisposable
	{
		/// <summary>Every call made to the Java side, for the host and tests to read.</summary>
		public static readonly List<string> Calls = new List<string>();
		protected readonly string mClassName;
		protected AndroidJavaObject(string className, bool quiet) { mClassName = className; }

		protected object Answer(string method, object[] args, Type type)
		{
			Log(method, args);
			// the ad SDK's one exception: its ads are always ready (a show then completes at once)
			if (mClassName == "com.dd.DDAndroidClass" && method.EndsWith("IsReady") && type == typeof(bool)) return true;
			// objects handed back stand for the same Java side, so call chains go on
			if (type == typeof(AndroidJavaObject)) return new AndroidJavaObject(mClassName, true);
			// Strings and other reference types come back null and value types as their default
			// (Call<int> gives 0), where Unity returns the Java side's value.
			if (type == typeof(string) || type == null || !type.IsValueType) return null;
			return Activator.CreateInstance(type);
		}
		void Log(string method, object[] args)
		{
			string line = mClassName + "." + method + "(" + string.Join(", ", (args ?? new object[0]).Select(a => a == null ? "null" : a is Array arr ? "[" + string.Join(",", arr.Cast<object>()) + "]" : a.ToString())) + ")";
			Calls.Add(line);
			Debug.Log("[java] " + line);
		}
		public void Call(string method, params object[] args) { Answer(method, args, null); }
		public T Call<T>(string method, params object[] args) { return (T)Answer(method, args, typeof(T)); }
		public void CallStatic(string method, params object[] args) { Answer(method, args, null); }
		public T CallStatic<T>(string method, params object[] args) { return (T)Answer(method, args, typeof(T)); }
		public T GetStatic<T>(string field) { return (T)Answer(field, null, typeof(T)); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		/// <summary>
		/// No Java class is looked up, so an unknown name does not throw AndroidJavaException as in
		/// Unity.
		/// </summary>
		public AndroidJavaClass(string className) : base(className, true) { }
	}
}
