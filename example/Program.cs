using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// The start: registers the scene builders for the edition named by the first argument (Full
/// without one), loads Splash, then runs frames from the commands read on standard input, one a
/// line: click X Y, down X Y, up X Y, type TEXT (\b is a backspace), wait SECONDS (frames of
/// 0.05 s), pause, show, quit. Positions are pixels from the bottom-left, as the screen listing shows them.
/// </summary>
public static class Program
{
	const float Step = 0.05f;

	static float sX;
	static float sY;
	static bool sHeld;
	static bool sShow;

	public static void Main(string[] args)
	{
		Directory.CreateDirectory("SaveData");
		EngineHost.PersistentDataPath = Path.GetFullPath("SaveData");
		Start(args.Length > 0
			? (BuildConfigurations.BuildConfigs)Enum.Parse(typeof(BuildConfigurations.BuildConfigs), args[0], true)
			: BuildConfigurations.BuildConfigs.Full);
		Run(Console.In);
	}

	public static void Start(BuildConfigurations.BuildConfigs edition)
	{
		sX = sY = 0f;
		sHeld = false;
		Scenes.Register(edition);
		EngineHost.LoadFirstScene();
		sShow = true;
	}

	/// <summary>
	/// Runs the commands until quit, Application.Quit or the end of input.
	/// </summary>
	public static void Run(TextReader input)
	{
		string line;
		while (!EngineHost.QuitCalled && (line = input.ReadLine()) != null)
		{
			string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			switch (w.Length > 0 ? w[0] : "")
			{
			case "click":
				Move(w);
				Frame(true, "");
				Frame(false, "");
				break;
			case "down":
				Move(w);
				Frame(true, "");
				break;
			case "up":
				Move(w);
				Frame(false, "");
				break;
			case "type":
				Frame(sHeld, line.Substring(line.IndexOf("type") + 4).TrimStart().Replace("\\b", "\b"));
				break;
			case "wait":
				for (int n = (int)Math.Round(Number(w[1]) / Step); n > 0 && !EngineHost.QuitCalled; n--)
				{
					Frame(sHeld, "");
				}
				break;
			case "pause":
				EngineHost.Pause();
				break;
			case "show":
				EngineHost.Output.Write(EngineHost.Listing());
				break;
			case "quit":
				return;
			default:
				EngineHost.Output.WriteLine("unknown command: " + line);
				break;
			}
		}
	}

	static float Number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static void Move(string[] w)
	{
		sX = Number(w[1]);
		sY = Number(w[2]);
	}

	/// <summary>
	/// The listing is printed after the first frame of a newly loaded scene, once its Starts ran.
	/// </summary>
	static void Frame(bool held, string typed)
	{
		int loads = EngineHost.Loads;
		sHeld = held;
		EngineHost.Frame(Step, sX, sY, held, typed);
		if (sShow)
		{
			EngineHost.Output.Write(EngineHost.Listing());
		}
		sShow = EngineHost.Loads != loads;
	}
}
