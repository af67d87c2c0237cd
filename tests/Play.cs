using UnityEngine;

/// <summary>
/// Plays the example through its typed commands and reads its screen.
/// </summary>
static class Play {

	public static string Run (params string[] commands) {
		string answer = string.Empty;
		foreach (string command in commands) {
			answer = Game.Command (command);
		}
		return answer;
	}

	// The intro skipped, zombie timing fixed once the game scene has started, and New Game clicked.
	public static void StartGame (RuntimePlatform platform = RuntimePlatform.LinuxPlayer, int seed = 1) {
		Game.Begin (platform);
		Run ("key Space");
		Random.seed = seed;
		Run ("click New Game");
	}

	public static void StartRound (int seed = 1) {
		StartGame (RuntimePlatform.LinuxPlayer, seed);
		Run ("click Select Cowboy", "click Select Oldtimer");
	}

	public static string WaitFor (string what) {
		string screen = Game.Show ();
		for (int i = 0; i < 600 && !screen.Contains (what); i++) {
			screen = Run ("wait 0.1", "show");
		}
		return screen;
	}

	public static string Line (string screen, string start) {
		foreach (string line in screen.Split ('\n')) {
			if (line.StartsWith (start)) {
				return line.TrimEnd ();
			}
		}
		return null;
	}

	public static int Count (string text, string what) {
		return text.Split (what).Length - 1;
	}

	public static int Number (string screen, string text) {
		return int.Parse (Line (screen, "text " + text + ": ").Substring (text.Length + 7));
	}

	// Shoots each walking zombie with the key that the rule picks (none: wait), until the round ends.
	public static string ShootZombiesUntilRoundEnds (System.Func<string, string> pickKey) {
		string screen = Game.Show ();
		while (!screen.Contains ("ROUND WINNER")) {
			string key = Line (screen, "zombies:").Contains ("walking") ? pickKey (screen) : null;
			screen = Run (key != null ? "key " + key : "wait 0.1", "show");
		}
		return screen;
	}
}
