using System;
using System.Globalization;
using UnityEngine;

// Does the Unity player's part: loads the first level, runs frames and delivers what a device would, read from standard input.
public static class Program
{
	public static int Main(string[] args)
	{
		Scenes.Register();
		Engine.LoadLevel("loading");
		for (int i = 0; i < 300 && Application.loadedLevelName != "Main" && !Engine.hasQuit; i++)
		{
			Engine.Step(1);
		}
		Engine.Step(1);
		System.Console.WriteLine("> level " + Application.loadedLevelName + "; commands: frames N | send OBJECT MESSAGE [ARG] | pause | resume | quit");
		string line;
		while (!Engine.hasQuit && (line = System.Console.ReadLine()) != null)
		{
			string[] words = line.Split(new char[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
			{
				continue;
			}
			switch (words[0])
			{
			case "frames":
				int count = 1;
				if (words.Length > 1 && !int.TryParse(words[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out count))
				{
					System.Console.WriteLine("> not a number " + words[1]);
					break;
				}
				Engine.Step(count);
				break;
			case "send":
				GameObject target = words.Length > 2 ? GameObject.Find(words[1]) : null;
				if (target == null)
				{
					System.Console.WriteLine("> no object " + (words.Length > 1 ? words[1] : ""));
				}
				else if (words.Length > 3)
				{
					target.SendMessage(words[2], Argument(words[3]), SendMessageOptions.DontRequireReceiver);
				}
				else
				{
					target.SendMessage(words[2], SendMessageOptions.DontRequireReceiver);
				}
				Engine.Step(1);
				break;
			case "pause":
				Engine.Pause();
				break;
			case "resume":
				Engine.Resume();
				break;
			case "quit":
				Engine.Quit();
				break;
			default:
				System.Console.WriteLine("> unknown command " + words[0]);
				break;
			}
		}
		if (!Engine.hasQuit)
		{
			Engine.Quit();
		}
		return 0;
	}

	static object Argument(string word)
	{
		bool b;
		int i;
		float f;
		if (bool.TryParse(word, out b))
		{
			return b;
		}
		if (int.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
		{
			return i;
		}
		if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
		{
			return f;
		}
		return word;
	}
}
