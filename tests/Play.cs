using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test runs the example in a folder of its own (working, persistent data and resources
/// folder), reads the screen listing and clicks what it shows, as a user would.
/// </summary>
public abstract class Play : IDisposable
{
	protected readonly string Dir = Directory.CreateTempSubdirectory().FullName;
	protected readonly StringWriter Out = new StringWriter();

	protected Play()
	{
		Directory.SetCurrentDirectory(Dir);
		EngineHost.Reset();
		EngineHost.Output = Out;
		EngineHost.PersistentDataPath = Dir;
		EngineHost.Platform = RuntimePlatform.LinuxPlayer;
		EngineHost.ScreenWidth = 1024;
		DataManager.Instance = null;
	}

	public void Dispose()
	{
		Directory.SetCurrentDirectory(Path.GetTempPath());
		Directory.Delete(Dir, true);
	}

	/// <summary>
	/// Starts the edition and waits out the splash.
	/// </summary>
	protected void Start(BuildConfigurations.BuildConfigs edition)
	{
		Program.Start(edition);
		Run("wait 2.2");
	}

	protected static void Run(params string[] commands)
	{
		Program.Run(new StringReader(string.Join("\n", commands)));
	}

	protected static string Scene
	{
		get { return EngineHost.SceneName; }
	}

	protected static string Line(string name)
	{
		return EngineHost.Listing().Split('\n').FirstOrDefault(l => l.StartsWith(name + " "));
	}

	protected static float[] RectOf(string name)
	{
		Match m = Regex.Match(Line(name), @"\[(\S+) (\S+) (\S+) (\S+)\]");
		return Enumerable.Range(1, 4).Select(i => float.Parse(m.Groups[i].Value, CultureInfo.InvariantCulture)).ToArray();
	}

	protected static string At(float[] r)
	{
		return string.Format(CultureInfo.InvariantCulture, "{0} {1}", r[0] + r[2] / 2, r[1] + r[3] / 2);
	}

	protected static void Click(params string[] names)
	{
		foreach (string name in names)
		{
			Run("click " + At(RectOf(name)));
		}
	}

	/// <summary>
	/// The n-th IMGUI control of that kind drawn by the owner in the last frame.
	/// </summary>
	protected static float[] GuiRect(string owner, int n = 0, string kind = "button")
	{
		Rect r = EngineHost.Controls.Where(c => c.Owner == owner && c.Kind.StartsWith(kind)).ElementAt(n).Rect;
		return new[] { r.x, r.y, r.width, r.height };
	}

	/// <summary>
	/// Clicks, then runs one more frame, so that the listing shows what the click drew or loaded.
	/// </summary>
	protected static void ClickGui(string owner, int n = 0, string kind = "button")
	{
		Run("click " + At(GuiRect(owner, n, kind)), "wait 0.05");
	}

	protected static T Find<T>() where T : UnityEngine.Object
	{
		return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
	}

	/// <summary>
	/// An empty image, or a wav header whose data lasts the given seconds at 8000 bytes a second.
	/// </summary>
	protected void Resource(string path, float seconds = 0f)
	{
		path = Path.Combine(Dir, "Assets", "Resources", path);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		using (BinaryWriter w = new BinaryWriter(File.Create(path)))
		{
			if (path.EndsWith(".wav"))
			{
				w.Write("RIFF".ToCharArray());
				w.Write(36);
				w.Write("WAVEfmt ".ToCharArray());
				w.Write(16);
				w.Write(new short[] { 1, 1 }.SelectMany(System.BitConverter.GetBytes).ToArray());
				w.Write(8000);
				w.Write(8000);
				w.Write(new short[] { 1, 8 }.SelectMany(System.BitConverter.GetBytes).ToArray());
				w.Write("data".ToCharArray());
				w.Write((int)(8000 * seconds));
			}
		}
	}

	/// <summary>
	/// MainMenu to the game through the puzzle, letter and voice scenes.
	/// </summary>
	protected static void ToGame()
	{
		Click("Play", "Next", "Next", "Play");
		Run("wait 0.1");
	}

	protected static PeiceScript[] Peices()
	{
		return GameObject.FindGameObjectsWithTag("peice").Select(p => p.GetComponent<PeiceScript>()).ToArray();
	}

	/// <summary>
	/// Picks up the top piece of a stack and drops it on its slot, first on a wrong slot when asked.
	/// </summary>
	protected static PeiceScript SolveOne(bool wrongFirst)
	{
		Click(Peices().First(p => !p.isSolved).name);
		PeiceScript held = GameManager.ActivePeice.Peice;
		if (wrongFirst)
		{
			Click("slot" + (held.Index + 1) % 6);
		}
		Click("slot" + held.Index);
		return held;
	}

	/// <summary>
	/// Solves every piece and waits out the win sequence.
	/// </summary>
	protected static void PlayRound()
	{
		while (Peices().Any(p => !p.isSolved))
		{
			SolveOne(false);
			Run("wait 1.6");
		}
		Run("wait 8");
	}
}
