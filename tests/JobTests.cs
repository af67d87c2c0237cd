/*
 * Each test starts the example, either from its intro with Game.Begin or past it with StartGame or
 * StartRound. It then drives the game with typed commands through Run and checks the text screen
 * that the last "show" returns. Commands wait some seconds, press a key or click a button by its
 * label. Line picks one screen line by its start, trimmed at the end, and gives null when none
 * matches. StartGame sets the random seed once the game scene has started, so zombie timing
 * repeats from run to run.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// One test a job of the game, played through the example's scenes, buttons, keys and waits.
/// </summary>
public class JobTests {

	[Fact]
	public void IntroShowsItsLinesInTurnThenLoadsTheGame () {
		// No Space is pressed, so the intro plays from its start.
		Game.Begin (RuntimePlatform.LinuxPlayer);
		// Audio credits may stand on an image alone; at 20 s its text is not written.
		new GameObject ("Audio credits image").AddComponent<UnityEngine.UI.Image> ().gameObject.AddComponent<AudioCredits> ();
		// Standard error is captured so the last assertion can fail on any logged line that
		// contains "Error".
		System.IO.StringWriter log = new System.IO.StringWriter ();
		System.Console.SetError (log);
		string screen = Run ("wait 4.9", "show");
		Assert.DoesNotContain ("text Title", screen);
		// Cumulative time is 5.4 s, so the title appears between 4.9 s and 5.4 s.
		screen = Run ("wait 0.5", "show");
		Assert.Contains ("text Title: TITLE (alpha", screen);
		Assert.DoesNotContain ("text Credits", screen);
		// At 8.4 s; each later step likewise brackets when the next line appears: audio credits by
		// 10.4 s, "Press space" by 16.4 s.
		screen = Run ("wait 3", "show");
		Assert.Contains ("text Credits: CREDITS (alpha", screen);
		Assert.DoesNotContain ("text Audio credits", screen);
		screen = Run ("wait 2", "show");
		Assert.Contains ("text Audio credits: AUDIO CREDITS (alpha", screen);
		Assert.DoesNotContain ("text Press space", screen);
		screen = Run ("wait 6", "show");
		Assert.Contains ("text Press space: PRESS SPACE (alpha", screen);
		// Line gives null when no line starts with "buttons:", so there are no buttons yet at 16.4
		// s.
		Assert.Null (Line (screen, "buttons:"));
		screen = Run ("wait 14", "show");
		// The buttons are there by 30.4 s.
		Assert.Equal ("buttons: New Game, Audio, Mute", Line (screen, "buttons:"));
		Assert.DoesNotContain ("Error", log.ToString ());
	}

	[Fact]
	public void NewGameShowsRoundOneAndTheScoreBoard () {
		Game.Begin (RuntimePlatform.LinuxPlayer);
		// Space leaves the intro for the menu screen, which shows instructions but not the score
		// board yet.
		string screen = Run ("key Space", "show");
		Assert.Contains ("text Instructions", screen);
		Assert.DoesNotContain ("text Cowboy score", screen);
		screen = Run ("click New Game", "show");
		Assert.Contains ("text Round: ROUND 1", screen);
		Assert.Contains ("text Cowboy score: 0", screen);
		Assert.Contains ("text Oldtimer round wins: 0", screen);
		Assert.DoesNotContain ("text Instructions", screen);
		Assert.DoesNotContain ("text Version", screen);
		Assert.Equal ("buttons: Select Cowboy, Select Oldtimer, Audio, Mute", Line (screen, "buttons:"));
		Assert.Equal ("music: start game music, playing", Line (screen, "music:"));
		Assert.Equal ("sounds: click", Line (screen, "sounds:"));
	}

	[Fact]
	public void SelectingBothPlayersStartsTheRound () {
		StartGame ();
		string screen = Run ("click Select Cowboy", "show");
		Assert.Equal ("buttons: Select Oldtimer, Audio, Mute", Line (screen, "buttons:"));
		Assert.Equal ("Cowboy: ready", Line (screen, "Cowboy:"));
		Assert.Contains ("Cowboy gun retrieve", Line (screen, "sounds:"));
		Assert.DoesNotContain ("text Timer", screen);
		screen = Run ("click Select Oldtimer", "show");
		Assert.Equal ("buttons: Shoot Cowboy, Shoot Oldtimer, Audio, Mute", Line (screen, "buttons:"));
		// The timer reads 29 right after both players are selected and 19 after ten more seconds.
		Assert.Contains ("text Timer: 29", screen);
		Assert.Equal ("music: playing music, playing", Line (screen, "music:"));
		screen = Run ("wait 0.8", "show");
		// Counts "rising" anywhere on the screen, so at least three zombies are climbing out 0.8 s
		// into the round.
		Assert.True (Count (screen, "rising") >= 3);
		screen = Run ("wait 10", "show");
		Assert.Contains ("text Timer: 19", screen);
	}

	[Fact]
	public void ShootingAZombieKillsItAndScores () {
		StartRound ();
		// Polls every 0.1 s, for up to 600 polls, until a zombie walks, because only a walking
		// zombie can be hit.
		WaitFor ("walking");
		string screen = Run ("click Shoot Cowboy", "show");
		Assert.Contains ("Cowboy gun fire", Line (screen, "sounds:"));
		Assert.Contains ("text Cowboy score: 1", screen);
		Assert.Contains ("shot from", Line (screen, "zombies:"));
		Assert.Equal ("Cowboy: ready shooting", Line (screen, "Cowboy:"));
		// After shooting, the Cowboy's shoot button is gone until the 0.5 s wait below brings it
		// back.
		Assert.Equal ("buttons: Shoot Oldtimer, Audio, Mute", Line (screen, "buttons:"));
		screen = Run ("wait 0.5", "show");
		Assert.Equal ("buttons: Shoot Cowboy, Shoot Oldtimer, Audio, Mute", Line (screen, "buttons:"));
	}

	[Fact]
	public void ShootingWithNoZombieInTheWayKillsTheBuddy () {
		StartRound ();
		// Right after the round starts no zombie walks yet, so the shot hits the buddy. The
		// shooter drops to -1 and the buddy wins the round.
		string screen = Run ("click Shoot Cowboy", "show");
		Assert.Contains ("dead", Line (screen, "Oldtimer:"));
		Assert.Contains ("text Cowboy score: -1", screen);
		Assert.Contains ("text Oldtimer score: 0", screen);
		Assert.Contains ("text Shot by buddy: SHOT BY BUDDY", screen);
		Assert.Contains ("winner figure: Oldtimer winner", screen);
	}

	[Fact]
	public void ZombieThatReachesAPlayerEatsHim () {
		StartRound ();
		string screen = WaitFor ("dead");
		// Which player is eaten depends on where the seeded zombies walk, so the test reads it off
		// the screen.
		string eaten = Line (screen, "Cowboy:").Contains ("dead") ? "Cowboy" : "Oldtimer";
		string buddy = eaten == "Cowboy" ? "Oldtimer" : "Cowboy";
		Assert.Contains ("text " + eaten + " score: -1", screen);
		Assert.DoesNotContain ("dead", Line (screen, buddy + ":"));
		Assert.Contains ("text Buddy was eaten: BUDDY WAS EATEN", screen);
		Assert.Contains ("winner figure: " + buddy + " winner", screen);
	}

	[Fact]
	public void TimeOverEndsTheRoundByScoreOnce () {
		StartRound ();
		// The rule always answers "A", so only the Cowboy shoots: he leads on score when the timer
		// runs out.
		string screen = ShootZombiesUntilRoundEnds (shown => "A");
		Assert.Contains ("text Higher score: MORE ZOMBIES SHOT", screen);
		Assert.True (Number (screen, "Cowboy score") > 0);
		Assert.Contains ("text Oldtimer score: 0", screen);
		Assert.Contains ("winner figure: Cowboy winner", screen);
		// The round win is counted only after a short delay, so the count is checked after 3 s.
		screen = Run ("wait 3", "show");
		Assert.Contains ("text Cowboy round wins: 1", screen);
	}

	[Fact]
	public void RoundEndShowsTheWinnerAndClearsTheField () {
		StartRound ();
		string screen = Run ("wait 0.5", "show");
		Assert.Contains ("rising", Line (screen, "zombies:"));
		// The Oldtimer's shot hits the Cowboy, who is the one named as winner.
		screen = Run ("click Shoot Oldtimer", "show");
		Assert.Contains ("text Winner: ROUND WINNER", screen);
		Assert.Contains ("winner figure: Cowboy winner", screen);
		Assert.DoesNotContain ("winner figure: Oldtimer", screen);
		Assert.Contains ("cheering", Line (screen, "Cowboy:"));
		// Line trims the trailing space, so "zombies:" plus a space equals "zombies: " only when
		// no zombie is listed. A missing line gives " " and fails.
		Assert.Equal ("zombies: ", Line (screen, "zombies:") + " ");
		Assert.Equal ("buttons: New Round, Audio, Mute", Line (screen, "buttons:"));
		Assert.Equal ("music: round end music, playing", Line (screen, "music:"));
	}

	[Fact]
	public void NewRoundStartsTheNextRound () {
		StartRound ();
		// The Cowboy shoots the Oldtimer, who wins round 1; New Round then resets scores but keeps
		// round wins.
		string screen = Run ("click Shoot Cowboy", "click New Round", "show");
		Assert.Contains ("text Round: ROUND 2", screen);
		Assert.Contains ("text Cowboy score: 0", screen);
		Assert.Contains ("text Oldtimer round wins: 1", screen);
		Assert.DoesNotContain ("winner figure", screen);
		Assert.DoesNotContain ("text Winner", screen);
		Assert.Equal ("Oldtimer: idle", Line (screen, "Oldtimer:"));
		Assert.Equal ("buttons: Select Cowboy, Select Oldtimer, Audio, Mute", Line (screen, "buttons:"));
		Assert.Equal ("music: new round music, playing", Line (screen, "music:"));
	}

	[Fact]
	public void ThirdRoundWinEndsTheGame () {
		StartGame ();
		string screen = null;
		// Each round the Oldtimer shoots his buddy at once, so the Cowboy wins rounds 1, 2 and 3.
		// Round 1 has no earlier screen to check.
		for (int round = 1; round <= 3; round++) {
			if (round > 1) {
				Assert.Contains ("text Winner: ROUND WINNER", screen);
				Run ("click New Round");
			}
			screen = Run ("click Select Cowboy", "click Select Oldtimer", "click Shoot Oldtimer", "show");
		}
		Assert.Contains ("text Winner: GAME WINNER", screen);
		Assert.Contains ("text Cowboy round wins: 3", screen);
		Assert.Contains ("dancing", Line (screen, "Cowboy:"));
		Assert.Equal ("buttons: New Game, Audio, Mute", Line (screen, "buttons:"));
		Assert.Equal ("music: game over music, playing", Line (screen, "music:"));
		screen = Run ("click New Game", "show");
		Assert.Contains ("text Round: ROUND 1", screen);
		Assert.Contains ("text Cowboy round wins: 0", screen);
		Assert.Contains ("text Oldtimer score: 0", screen);
		Assert.DoesNotContain ("dancing", screen);
		Assert.Equal ("music: start game music, playing", Line (screen, "music:"));
	}

	[Fact]
	public void AudioToggleAndMute () {
		StartGame ();
		// Audio turned off stops the music, and the Select Cowboy click that follows makes no
		// sound.
		string screen = Run ("show", "click Audio", "click Select Cowboy", "show");
		Assert.Contains ("text Audio state: Audio is OFF", screen);
		Assert.Equal ("music: start game music, stopped", Line (screen, "music:"));
		Assert.Equal ("sounds: ", Line (screen, "sounds:") + " ");
		screen = Run ("click Audio", "click Select Oldtimer", "show");
		Assert.Contains ("text Audio state: Audio is ON", screen);
		Assert.Equal ("music: playing music, playing", Line (screen, "music:"));
		// Turning audio back on restarts the music, and the two clicks are heard again with the
		// Oldtimer's gun sound.
		Assert.Equal ("sounds: click, Oldtimer gun retrieve, click", Line (screen, "sounds:"));
		// Two Mute clicks in a row leave audio OFF, so a second Mute does not switch it back on.
		screen = Run ("click Mute", "click Mute", "show");
		Assert.Contains ("text Audio state: Audio is OFF", screen);
		Assert.Equal ("music: playing music, stopped", Line (screen, "music:"));
		Assert.Equal ("sounds: ", Line (screen, "sounds:") + " ");
	}

	[Fact]
	public void VersionLabelHidesForGoodAtTheFirstNewGame () {
		Game.Begin (RuntimePlatform.LinuxPlayer);
		string screen = Run ("key Space", "show");
		Assert.Contains ("text Version: version 0.0.0", screen);
		// The version stays hidden through a whole round and New Round, not just right after New
		// Game.
		screen = Run ("click New Game", "click Select Cowboy", "click Select Oldtimer", "click Shoot Cowboy", "click New Round", "show");
		Assert.DoesNotContain ("text Version", screen);
	}

	[Fact]
	public void CameraSizeFollowsTheScreenHeight () {
		StartGame ();
		try {
			// Screen.height is shared by all tests. The expected sizes match height / 800: 600
			// gives 0.75 and 800 gives 1.
			Screen.height = 600;
			Assert.Equal ("camera size: 0.75", Line (Run ("wait 0.1", "show"), "camera size:"));
		} finally {
			// Restored in finally so later tests see the usual height even if the assertion fails.
			Screen.height = 800;
		}
		Assert.Equal ("camera size: 1", Line (Run ("wait 0.1", "show"), "camera size:"));
	}

	[Fact]
	public void CloudsDriftLeft () {
		StartGame ();
		// Substring(11) skips the eleven characters of "cloud at x ". The invariant culture reads
		// the decimal point whatever the machine's locale.
		float before = float.Parse (Line (Game.Show (), "cloud at x ").Substring (11), System.Globalization.CultureInfo.InvariantCulture);
		float after = float.Parse (Line (Run ("wait 10", "show"), "cloud at x ").Substring (11), System.Globalization.CultureInfo.InvariantCulture);
		// After 10 s the cloud is 0.1 further left, that is 0.01 a second, compared to three
		// decimal places.
		Assert.Equal (before - 0.1f, after, 3);
	}

	[Fact]
	public void EscapeQuits () {
		StartGame ();
		Assert.False (Application.hasQuit);
		Run ("key Escape");
		Assert.True (Application.hasQuit);
	}

	[Fact]
	public void KeyboardHintIsHiddenOnAndroid () {
		// Android is started first; Game.Begin then restarts on Linux in the same test to show the
		// hint comes back.
		StartGame (RuntimePlatform.Android);
		Assert.DoesNotContain ("text Keyboard hint", Run ("click Audio", "show"));
		Game.Begin (RuntimePlatform.LinuxPlayer);
		Assert.Contains ("text Keyboard hint", Run ("key Space", "show"));
	}
}
