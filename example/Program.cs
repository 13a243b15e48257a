// The host's part: loads the scene, then runs the stand-in engine's frames on commands typed one a line.
using System;
using System.Linq;
using UnityEngine;

static class Program {

	const string Commands = "commands: wait N | key A N | key D N | touch X Y N | quit";

	/// <summary>
	/// Only frames run through Run advance this, so the printed number is the host's own tally
	/// since start.
	/// </summary>
	static int frame;

	static void Main() {
		Scene.Load();
		string line;
		// Ends at end of input or on a line that trims to quit; either way Engine.Quit then sends
		// OnApplicationQuit.
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit") {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			int frames;
			float x, y;
			if (words.Length == 2 && words[0] == "wait" && int.TryParse(words[1], out frames)) {
				Run(frames);
			} else if (words.Length == 3 && words[0] == "key" && (words[1] == "A" || words[1] == "D") && int.TryParse(words[2], out frames)) {
				// The key stays held for all N frames and is released before the next command.
				Input.heldKeys.Add(Enum.Parse<KeyCode>(words[1]));
				Run(frames);
				Input.heldKeys.Clear();
			} else if (words.Length == 4 && words[0] == "touch" && float.TryParse(words[1], out x) && float.TryParse(words[2], out y)
				&& int.TryParse(words[3], out frames)) {
				for (int i = 1; i <= frames; i++) {
					// A fresh touch each frame, Stationary until the last, which is Ended;
					// GUI.Button reacts only to Ended, so "touch 210 320 3" gives two held frames
					// and a tap on the third.
					Input.touches.Add(new Touch { position = new Vector2(x, y), phase = i == frames ? TouchPhase.Ended : TouchPhase.Stationary });
					Run(1);
					Input.touches.Clear();
				}
			} else {
				Console.WriteLine(Commands);
				// An unknown command prints the help and skips the status print.
				continue;
			}
			Print();
		}
		Engine.Quit();
	}

	static void Run(int frames) {
		for (int i = 0; i < frames; i++) {
			Engine.Step();
			frame++;
		}
	}

	static void Print() {
		GameManager gm = GameManager.gm;
		Console.WriteLine($"frame={frame} state={gm.gameState} score={gm.score:0.##} best={gm.hiScore} player.x={gm.player.localPosition.x:0.00} overlay={OverlayBlack.alpha:0.00}");
		foreach (Drawn d in GUI.drawn) {
			Console.WriteLine(d.kind == "texture" ? "gui: texture" : $"gui: {d.kind} \"{d.text}\"");
		}
		// Counts behaviours only on instantiated copies, whose names end in (Clone), one count per
		// behaviour type.
		var items = UnityEngine.Object.FindObjectsOfType(typeof(MonoBehaviour)).Cast<Component>()
			.Where(c => c.gameObject.name.EndsWith("(Clone)"))
			.GroupBy(c => c.GetType().Name).OrderBy(g => g.Key)
			.Select(g => g.Key + " " + g.Count());
		Console.WriteLine("objects: " + string.Join(", ", items));
	}
}
