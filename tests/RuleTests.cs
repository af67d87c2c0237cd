using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// The rules that the jobs rest on: who wins a round, when the shoot buttons work, how a zombie
/// falls.
/// </summary>
public class RuleTests {

	[Fact]
	public void TieGoesToWhoeverShotAZombieLast () {
		StartRound ();
		// The cowboy shoots only to draw level, so every tie follows his kill; near the end a tie is kept.
		string screen = ShootZombiesUntilRoundEnds (shown => {
			int cowboy = Number (shown, "Cowboy score");
			int oldtimer = Number (shown, "Oldtimer score");
			if (cowboy == oldtimer && Number (shown, "Timer") < 3) {
				return null;
			}
			return cowboy < oldtimer ? "A" : "L";
		});
		Assert.True (Number (screen, "Cowboy score") > 0);
		Assert.Equal (Number (screen, "Cowboy score"), Number (screen, "Oldtimer score"));
		Assert.Contains ("text Last kill: LAST TO SHOOT A ZOMBIE", screen);
		Assert.DoesNotContain ("text Higher score", screen);
		Assert.Contains ("winner figure: Cowboy winner", screen);
		Assert.DoesNotContain ("winner figure: Oldtimer", screen);
	}

	[Fact]
	public void TieWithNoKillGoesToTheOldtimer () {
		StartRound ();
		string screen = Run ("key A L", "show");
		Assert.Contains ("text Cowboy score: -1", screen);
		Assert.Contains ("text Oldtimer score: -1", screen);
		Assert.Contains ("text Last kill: LAST TO SHOOT A ZOMBIE", screen);
		Assert.Contains ("winner figure: Oldtimer winner", screen);
		Assert.DoesNotContain ("winner figure: Cowboy", screen);
	}

	[Fact]
	public void ShootButtonsStayLockedFromRoundEndUntilTheNextRoundPlays () {
		StartRound ();
		string screen = Run ("click Shoot Cowboy", "show", "key A L", "wait 1", "key A L", "show");
		Assert.DoesNotContain ("gun fire", Line (screen, "sounds:"));
		screen = Run ("click New Round", "click Select Cowboy", "wait 1", "key A", "show");
		Assert.DoesNotContain ("gun fire", Line (screen, "sounds:"));
		Assert.Equal ("buttons: Select Oldtimer, Audio, Mute", Line (screen, "buttons:"));
		screen = Run ("click Select Oldtimer", "key A", "show");
		Assert.Contains ("Cowboy gun fire", Line (screen, "sounds:"));
	}

	[Fact]
	public void ZombieIsShotFromTheFrontOrFromBehindByEachPlayer () {
		// The cowboy stands on the left: a zombie walking left faces him.
		Dictionary<string, string> expected = new Dictionary<string, string> {
			{ "A walking left", "shot from the front" },
			{ "A walking right", "shot from behind" },
			{ "L walking right", "shot from the front" },
			{ "L walking left", "shot from behind" }
		};
		HashSet<string> seen = new HashSet<string> ();
		for (int seed = 1; seen.Count < 4 && seed < 40; seed++) {
			StartRound (seed);
			List<string> zombies = new List<string> (Line (WaitFor ("walking"), "zombies: ").Substring (9).Split (", "));
			string key = seed % 2 == 0 ? "A" : "L";
			// Each shoots the nearest: the cowboy the leftmost walking zombie, the old-timer the rightmost.
			string target = key == "A" ? zombies.Find (zombie => zombie.StartsWith ("walking")) : zombies.FindLast (zombie => zombie.StartsWith ("walking"));
			string after = Line (Run ("key " + key, "show"), "zombies: ");
			Assert.Equal (1, Count (after, "shot from"));
			Assert.Contains (expected[key + " " + target], after);
			seen.Add (key + " " + target);
		}
		Assert.Equal (4, seen.Count);
	}
}
