// What every test shares: it starts from empty PlayerPrefs on an 800x480 non-Android screen, and
// plays example/'s commands through the game's own code. Tests run one at a time: the engine is
// one static world, as Unity's is.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class Play {
	protected Play () {
		PlayerPrefs.Store.Clear ();
		Application.platform = RuntimePlatform.LinuxPlayer;
		Screen.width = 800;
		Screen.height = 480;
	}

	protected static void Do (params string[] commands) {
		foreach (string command in commands)
			Program.Run (command);
	}

	/// <summary>What the engine and the game print while the commands run.</summary>
	protected static string Output (params string[] commands) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			Do (commands);
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	protected static GameObject Obj (string name) { return Program.Find (name); }
	protected static bool Shown (string name) { return Obj (name).activeInHierarchy; }
	protected static bool Drawn (string text) { return Engine.Drawn.Any (d => d.Text == text); }
	protected static string TimerLabel () { return Engine.Drawn.Last (d => d.Kind == "Label" && d.Text.Contains ("/")).Text; }
}
