// Stand-in for the Unity engine (services: log, prefs, resources, application, time, input,
// screen): a plain replacement that lets the scripts run.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			EngineHost.Output.WriteLine(message);
		}

		public static void LogError(object message)
		{
			EngineHost.Output.WriteLine("Error: " + message);
		}
	}

	/// <summary>
	/// Kept in memory for the host's run.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> Values = new Dictionary<string, object>();

		public static int GetInt(string key)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is int ? (int)v : 0;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static string GetString(string key)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is string ? (string)v : "";
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}
	}

	/// <summary>
	/// Finds a file under the host's resources folder whose path without extension is the given
	/// path: an image gives a Texture2D, a .wav an AudioClip; no file gives null.
	/// </summary>
	public static class Resources
	{
		static readonly string[] Images = { ".png", ".jpg", ".jpeg", ".tga", ".psd", ".bmp", ".gif" };

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			string folder = Path.Combine(EngineHost.ResourcesPath, Path.GetDirectoryName(path));
			if (!Directory.Exists(folder))
			{
				return null;
			}
			foreach (string file in Directory.GetFiles(folder))
			{
				if (Path.GetFileNameWithoutExtension(file) != Path.GetFileName(path))
				{
					continue;
				}
				string ext = Path.GetExtension(file).ToLowerInvariant();
				Object found = null;
				if (ext == ".wav")
				{
					found = new AudioClip { length = WavLength(file) };
				}
				else if (Array.IndexOf(Images, ext) >= 0)
				{
					found = new Texture2D(0, 0);
				}
				if (found != null && systemTypeInstance.IsInstanceOfType(found))
				{
					found.name = path;
					return found;
				}
			}
			return null;
		}

		/// <summary>
		/// The data chunk's size over the fmt chunk's byte rate.
		/// </summary>
		static float WavLength(string file)
		{
			using (BinaryReader r = new BinaryReader(File.OpenRead(file)))
			{
				r.ReadBytes(12);
				int byteRate = 0;
				while (r.BaseStream.Position + 8 <= r.BaseStream.Length)
				{
					string id = new string(r.ReadChars(4));
					int size = r.ReadInt32();
					if (id == "data")
					{
						return byteRate > 0 ? (float)size / byteRate : 0f;
					}
					byte[] chunk = r.ReadBytes(size + (size & 1));
					if (id == "fmt ")
					{
						byteRate = BitConverter.ToInt32(chunk, 8);
					}
				}
				return 0f;
			}
		}
	}

	public static class Application
	{
		public static RuntimePlatform platform
		{
			get { return EngineHost.Platform; }
		}

		public static string persistentDataPath
		{
			get { return EngineHost.PersistentDataPath; }
		}

		public static void LoadLevel(string name)
		{
			EngineHost.RequestLoad(EngineHost.SceneIndex(name));
		}

		public static void LoadLevel(int index)
		{
			EngineHost.RequestLoad(index);
		}

		public static void Quit()
		{
			EngineHost.QuitCalled = true;
		}

		/// <summary>
		/// No browser is opened: the address is printed.
		/// </summary>
		public static void OpenURL(string url)
		{
			EngineHost.Output.WriteLine("OpenURL: " + url);
		}
	}

	public static class Time
	{
		public static float deltaTime
		{
			get { return EngineHost.Delta; }
		}

		public static float timeSinceLevelLoad
		{
			get { return EngineHost.SinceLoad; }
		}
	}

	/// <summary>
	/// The host drives the left button (0) only.
	/// </summary>
	public static class Input
	{
		public static Vector3 mousePosition
		{
			get { return EngineHost.Mouse; }
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && EngineHost.Held;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && EngineHost.Held && !EngineHost.WasHeld;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && !EngineHost.Held && EngineHost.WasHeld;
		}
	}

	public static class Screen
	{
		public static int width
		{
			get { return EngineHost.ScreenWidth; }
		}

		public static int height
		{
			get { return EngineHost.ScreenHeight; }
		}
	}
}
