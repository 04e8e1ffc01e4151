// The host's part: starts in Title, reads commands from standard input, one a line, turns them
// into button presses, taps and keys, and runs the frames. It ends on a quit or at the end of input.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static void Main () {
		Host.Reset();
		Host.echo = true;
		Run(Console.In);
	}

	// goes on from where the last run stopped; Title starts with the first command that is not a setting
	public static void Run (TextReader input) {
		Host.sceneBuilder = Scenes.Build;
		string line;
		while (!Host.quit && (line = input.ReadLine()) != null) {
			string[] word = line.Split('#')[0].Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 0) continue;
			try {
				if (word[0] == "language") {
					Host.language = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), word[1], true);
					continue;
				}
				if (word[0] == "network") {
					Host.network = word[1] == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
					continue;
				}
				if (Application.loadedLevelName == null) Host.Load("Title");
				command(word);
			} catch (Exception e) {
				Console.Error.WriteLine(line + ": " + e.Message);
			}
		}
	}

	static void command (string[] word) {
		switch (word[0]) {
		case "press":
			press(word[1]);
			Host.Frame();
			break;
		case "hold":
			for (int n = frames(word[2]); n > 0 && !Host.quit && shown(word[1]); n--) {
				press(word[1]);
				Host.Frame();
			}
			break;
		case "tap":
			Host.SetMouse(true, float.Parse(word[1]), float.Parse(word[2]));
			Host.Frame();
			Host.SetMouse(false, float.Parse(word[1]), float.Parse(word[2]));
			Host.Frame();
			break;
		case "key":
			if (word[1] != "escape") throw new ArgumentException("only escape is a key here");
			Host.SetKey(KeyCode.Escape, true);
			for (int n = word.Length > 2 ? frames(word[2]) : 1; n > 0 && !Host.quit; n--) Host.Frame();
			Host.SetKey(KeyCode.Escape, false);
			if (!Host.quit) Host.Frame();
			break;
		case "wait":
			Host.Run(float.Parse(word[1]));
			break;
		default:
			throw new ArgumentException("unknown command");
		}
	}

	// the popups' buttons answer only while they show: buy and restore, and the link icons
	static bool shown (string method) {
		string button = method == "butBuy" ? "buttonBuy" : method == "butRestore" ? "buttonRestore" : null;
		if (method.Length == 5 && method.StartsWith("link")) button = "icon" + method[4];
		return button == null || GameObject.Find(button);
	}

	static void press (string method) {
		if (!shown(method) || !Host.Call(method)) throw new ArgumentException("no button " + method + " in " + Application.loadedLevelName);
	}

	static int frames (string seconds) { return Math.Max(1, (int)Math.Round(float.Parse(seconds) / Host.step)); }
}
