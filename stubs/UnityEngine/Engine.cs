// Stand-in for the Unity engine's services and built-in components (Unity 4 API): only the
// members that are called, each doing the plain thing; logs go to the console.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	// Saved in memory for the run.
	public static class PlayerPrefs
	{
		internal static SortedDictionary<string, int> values = new SortedDictionary<string, int>();

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Time
	{
		static Stopwatch clock = Stopwatch.StartNew();
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
	}

	public enum RuntimePlatform { Android, IPhonePlayer, OSXPlayer, MetroPlayerX86, MetroPlayerX64, MetroPlayerARM }

	public static class Application
	{
		public static string loadedLevelName { get; private set; }
		/// <summary>
		/// Always Android in this stub, unlike Unity, which reports the platform the player runs
		/// on; Globals.OpenURL therefore picks the Google Play link.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		// The bundled levels are all in the build.
		public static float GetStreamProgressForLevel(int levelIndex) { return 1f; }

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			// Unity closes the player here; this stub only sets the flag that ends the host's
			// frame loop.
			Host.quit = true;
		}

		public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }

		// Unloads the scene but for the objects kept with DontDestroyOnLoad; the host builds the new one.
		public static void LoadLevel(string name)
		{
			Debug.Log("Application.LoadLevel " + name);
			foreach (GameObject g in GameObject.all.ToArray())
				if (!g.destroyed && !g.keep && g.transform.parent == null) Object.Destroy(g);
			loadedLevelName = name;
			if (Host.loadScene != null) Host.loadScene(name);
		}
	}

	public static class Screen
	{
		public static bool autorotateToPortrait = true;
		public static bool autorotateToPortraitUpsideDown = true;
	}

	public static class QualitySettings
	{
		static int level = 3;
		public static void SetQualityLevel(int index) { level = index; }
		public static int GetQualityLevel() { return level; }
	}

	public static class Input
	{
		static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();

		public static bool GetKey(string name) { return held.Contains(name); }
		public static bool GetKeyDown(string name) { return down.Contains(name); }
		public static bool GetKeyUp(string name) { return up.Contains(name); }

		internal static void Set(string key, bool pressed)
		{
			if (pressed && held.Add(key)) down.Add(key);
			if (!pressed && held.Remove(key)) up.Add(key);
		}

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
		}
	}

	// Reads the URL's path from the folder that the setting WWW_ROOT names; a missing file, or no
	// setting, gives an error as a failed download does.
	public class WWW
	{
		public string text;
		public string error;
		public AssetBundle assetBundle;
		/// <summary>
		/// Done at once in this stub, unlike Unity, where isDone turns true only when the download
		/// finishes.
		/// </summary>
		public bool isDone = true;

		public WWW(string url)
		{
			string root = Environment.GetEnvironmentVariable("WWW_ROOT");
			string path = root == null ? null : Path.Combine(root, new Uri(url).AbsolutePath.TrimStart('/'));
			if (path == null || !File.Exists(path))
			{
				error = "Couldn't download " + url;
				return;
			}
			text = File.ReadAllText(path);
			assetBundle = new AssetBundle();
		}

		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }
	}

	public class AssetBundle : Object { }
	public class AudioClip : Object { }
	public class Texture : Object { }
	public class Material : Object { public Texture mainTexture; }
	public class TextAsset : Object { public string text; }

	public class Mesh : Object
	{
		public Vector3[] vertices { get; set; }
		public Color[] colors { get; set; }
		public Color32[] colors32 { get; set; }
		public Vector2[] uv { get; set; }
	}

	public class Collider : Component { }
	public class Light : Behaviour { }
	public class Renderer : Component { public Material material; }
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh; }

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject g = GameObject.FindWithTag("MainCamera");
				return g == null ? null : g.camera;
			}
		}
	}

	public class Animation : Behaviour
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool mute;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	// The added forces change the velocity (mass 1), drag slows it, and the velocity moves the object.
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float drag;
		Vector3 force;

		public void AddForce(Vector3 f) { force = force + f; }

		internal void Step(float dt)
		{
			// No gravity, mass or collisions in this stub, unlike Unity's physics; with no force
			// and drag 0 the velocity stays the same.
			velocity = (velocity + force * dt) * Math.Max(0f, 1f - drag * dt);
			force = Vector3.zero;
			transform.position = transform.position + velocity * dt;
		}
	}

	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	public class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }
}
