using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Plays the engine's part: loads the first scene of the build, then reads one command a line and
/// prints the loaded level, what the last frame drew and the log as it comes.
///   frames N          runs N frames of 0.02 s
///   click X Y         a left click at a GUI point (top-left origin), then the frame of release
///   key NAME          a key (KeyCode) down for one frame, then the frame it comes up
///   enter OBJECT TAG  the object tagged TAG drives into OBJECT's trigger
///   quit
/// </summary>
public static class Program
{
	public static void Main()
	{
		Run(Console.In);
	}

	public static void Run(System.IO.TextReader input)
	{
		Scenes.Register();
		Application.LoadLevel(0);
		string line;
		while (!EngineHost.QuitRequested && (line = input.ReadLine()) != null)
		{
			List<string> words = Words(line);
			if (words.Count == 0) continue;
			Console.WriteLine("> " + line);
			switch (words[0])
			{
				case "frames":
					EngineHost.Frames(int.Parse(words[1]));
					break;
				case "click":
					EngineHost.Click(Number(words[1]), Number(words[2]));
					EngineHost.Frames(2);
					break;
				case "key":
					EngineHost.Key((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
					EngineHost.Frames(2);
					break;
				case "enter":
					Enter(words[1], words[2]);
					break;
				case "quit":
					return;
				default:
					Console.WriteLine("unknown command: " + words[0]);
					continue;
			}
			Show();
		}
		if (EngineHost.QuitRequested) Console.WriteLine("Application.Quit");
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	/// <summary>Moves the car to the trigger and reports the entry, as the physics engine would.</summary>
	static void Enter(string objectName, string tag)
	{
		GameObject trigger = GameObject.Find(objectName);
		GameObject other = GameObject.FindGameObjectWithTag(tag);
		if (trigger == null || other == null)
		{
			Console.WriteLine("no object " + (trigger == null ? "named " + objectName : "tagged " + tag));
			return;
		}
		other.transform.position = trigger.transform.position;
		trigger.SendMessage("OnTriggerEnter", other.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
		EngineHost.Frame();
	}

	static void Show()
	{
		Console.WriteLine("[" + Application.loadedLevelName + "]");
		foreach (EngineHost.Drawing drawing in EngineHost.Drawn)
			if (drawing.kind == "Button" || drawing.text.Trim().Length > 0)
				Console.WriteLine("  " + drawing);
	}

	/// <summary>Splits on spaces; a quoted name keeps its spaces.</summary>
	static List<string> Words(string line)
	{
		List<string> words = new List<string>();
		string[] parts = line.Trim().Split('"');
		for (int i = 0; i < parts.Length; i++)
		{
			if (i % 2 == 1) words.Add(parts[i]);
			else words.AddRange(parts[i].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
		}
		return words;
	}
}
