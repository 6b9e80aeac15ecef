// The start: dotnet run --project player [-- SCENE] [--save DIR]; reads typed commands, one a line.
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Starts the game, then drives it from standard input. Arguments choose a scene and a save folder;
/// Host.Start builds the scene, and one frame runs before commands are read. Each line is split
/// into words and passed to Run, which maps commands onto Host calls. Only "quit" or the end of
/// input stops the loop.
/// </summary>
public static class Program {
	public static void Main(string[] args) {
		string scene = null;
		// The environment variable gives the default save folder, and --save overrides it.
		string save = Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
		for(int i = 0; i < args.Length; i++) {
			// Any other argument becomes the scene, and the last one wins. A trailing "--save"
			// with no folder is itself taken as a scene name.
			if(args[i] == "--save" && i + 1 < args.Length) save = args[++i];
			else scene = args[i];
		}
		if(!string.IsNullOrEmpty(save)) Application.persistentDataPath = System.IO.Path.GetFullPath(save);
		// If the scene cannot be loaded, the program ends without reading commands.
		if(!Host.Start(scene)) return;
		// The game runs from the start: the tracker reports its targets in the first frame.
		Host.Frames(1);
		string line;
		while((line = Console.ReadLine()) != null) {
			// Runs of spaces are dropped, so a blank line yields no words and is skipped.
			string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if(w.Length == 0) continue;
			try {
				if(!Run(w)) break;
			}
			catch(Exception e) when(e is FormatException || e is IndexOutOfRangeException) {
				Console.WriteLine("Usage: " + Usage);
			}
		}
	}

	const string Usage = "wait SECONDS | down X Y | move X Y | up X Y | tap X Y | swipe X1 Y1 X2 Y2 [SECONDS] | track NAME | lose | state OBJECT STATE [transition] | show | quit";

	/// <summary>
	/// The invariant culture makes "0.5" parse the same under any locale.
	/// </summary>
	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static bool Run(string[] w) {
		switch(w[0]) {
		case "wait": Host.Wait(F(w[1])); break;
		case "down": Host.Down(F(w[1]), F(w[2])); break;
		case "move": Host.Move(F(w[1]), F(w[2])); break;
		case "up": Host.Up(F(w[1]), F(w[2])); break;
		case "tap": Host.Tap(F(w[1]), F(w[2])); break;
		case "swipe": Host.Swipe(F(w[1]), F(w[2]), F(w[3]), F(w[4]), w.Length > 5 ? F(w[5]) : 0.2f); break;
		case "track":
			if(!Host.Track(w[1])) Console.WriteLine("No card target " + w[1] + " in this scene");
			break;
		case "lose": Host.Lose(); break;
		case "state":
			// A state name may hold spaces ("Base Layer.New State").
			bool tr = w.Length > 3 && w[w.Length - 1] == "transition";
			// For example, "state Ball Base Layer.New State transition" has 6 words, so tr is set
			// and 3 words from index 2 join into "Base Layer.New State". "state X transition" has
			// only 3 words, so "transition" is taken as the state name.
			if(!Host.SetState(w[1], string.Join(" ", w, 2, w.Length - (tr ? 3 : 2)), tr)) Console.WriteLine("No Animator on " + w[1]);
			break;
		case "show": Console.WriteLine(Host.Show()); break;
		case "quit": return false;
		default: Console.WriteLine("Usage: " + Usage); break;
		}
		return true;
	}
}
