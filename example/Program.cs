// The host's part of the engine: starts at a scene (Logo unless one is named), then reads one command a line
// from standard input until the input ends or the game quits.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.DebugMode = args.Contains("--debug");
		Engine.BuildScene = Scenes.Build;
		Application.LoadLevel(args.FirstOrDefault(x => !x.StartsWith("--")) ?? "Logo");
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			Run(line);
		}
	}

	/// <summary>
	/// wait SECONDS runs frames of 1/60 s; tap acts, then runs a frame; key NAME and click NAME act, then run two
	/// (the key comes up in the second); show prints what the screen shows.
	/// </summary>
	public static void Run(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		switch (words[0])
		{
			case "wait":
				Frames((int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 60));
				break;
			case "tap":
				Engine.Tap();
				Frames(1);
				break;
			case "key":
				Engine.Press((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
				Frames(2);
				break;
			case "click":
				Button button = Object.FindObjectsOfType<Button>().FirstOrDefault(x => x.gameObject.name == words[1]);
				if (button == null || !button.interactable)
				{
					Console.WriteLine(button == null ? "No button " + words[1] : words[1] + " is disabled");
					break;
				}
				button.onClick.Invoke();
				Frames(2);
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine("Commands: wait SECONDS, tap, key NAME, click NAME, show");
				break;
		}
	}

	private static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.Step(1f / 60f);
		}
	}

	private static void Show()
	{
		foreach (Component component in Object.FindObjectsOfType<Component>())
		{
			string name = component.gameObject.name;
			if (component is Text)
			{
				Console.WriteLine("{0}: {1}", name, ((Text)component).text);
			}
			else if (component is GUIText)
			{
				Console.WriteLine("{0}: {1}", name, ((GUIText)component).text);
			}
			else if (component is TextMesh)
			{
				Console.WriteLine("{0}: {1}", name, ((TextMesh)component).text);
			}
			else if (component is Slider)
			{
				Console.WriteLine("{0}: {1:0.##}/{2}", name, ((Slider)component).value, ((Slider)component).maxValue);
			}
			else if (component is Button)
			{
				Console.WriteLine("[{0}]{1}", name, ((Button)component).interactable ? string.Empty : " disabled");
			}
		}
	}
}
