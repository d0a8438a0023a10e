/*
 * Reads commands from standard input until it ends. Each nonblank line is split on spaces, and Run
 * applies the first word to Engine's input or to the scene, then advances one 1/60 s frame. Print
 * then shows the state and the events reported since the last print, and clears them. A missing
 * word, a bad number, or an unknown command or object name throws an exception that is caught for
 * that line alone, so the help text is printed and the loop goes on. Keys, the mouse button and
 * touches stay held across lines until release.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Plays the engine's part: builds the scene, then for each typed command delivers what the engine
/// would and prints the state and what the stand-ins reported.
/// </summary>
public static class Program
{
	const string Help = "commands: left | right | touch X Y | release | wait SECONDS | obstacle | marker | point blue|special | heart | send OBJECT MESSAGE [ARG] | net on|off";

	public static void Main()
	{
		Scene scene = Scene.Build();
		Console.WriteLine(Help);
		Print(scene);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
			{
				continue;
			}
			Console.WriteLine("> " + line);
			try
			{
				Run(scene, words);
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is System.Collections.Generic.KeyNotFoundException)
			{
				Console.WriteLine(Help);
			}
			Print(scene);
		}
	}

	static void Run(Scene scene, string[] words)
	{
		switch (words[0])
		{
			case "left":
				Engine.keys.Add(KeyCode.LeftArrow);
				break;
			case "right":
				Engine.keys.Add(KeyCode.RightArrow);
				break;
			case "touch":
				Scene.Touch(Number(words[1]), Number(words[2]));
				break;
			case "release":
				Engine.keys.Clear();
				Engine.mouseButton = false;
				Engine.touches.Clear();
				break;
			case "wait":
				Scene.Wait(Number(words[1]));
				break;
			case "obstacle":
				scene.Hit(scene.Obstacle(ObstacleType.Obstacle));
				break;
			case "marker":
				scene.Hit(scene.Obstacle(ObstacleType.Text));
				break;
			case "point":
				scene.Hit(scene.Point(words[1] == "special" ? ScoreColorPointType.Special : ScoreColorPointType.Blue));
				break;
			case "heart":
				scene.Hit(scene.Heart());
				break;
			case "send":
				// The fourth word is passed as a bool if it parses as one, else as an int, else as
				// text; without a fourth word the method gets null.
				object arg = words.Length < 4 ? null : bool.TryParse(words[3], out bool b) ? b : int.TryParse(words[3], out int n) ? n : (object)words[3];
				scene.objects[words[1]].SendMessage(words[2], arg);
				break;
			case "net":
				Engine.reachability = words[1] == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
				break;
			default:
				throw new ArgumentException(words[0]);
		}
		Engine.Step(1 / 60f);
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static void Print(Scene scene)
	{
		Console.WriteLine(scene.State());
		foreach (string e in Engine.events)
		{
			Console.WriteLine("  " + e);
		}
		Engine.events.Clear();
	}
}
