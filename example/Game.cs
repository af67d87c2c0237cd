// The host's part for the scripts in src/: builds the intro and the game scene in code, as the
// engine's scene files would hold them, does what the buttons' OnClick would, runs frames of 1/60 s
// on the engine stand-in and takes typed commands: click NAME, key KEY, wait SECONDS, show.
using System;
using Object = UnityEngine.Object;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's state is static. buttons and winnerFigures are refilled by the scene builders
/// whenever a scene loads, and every command advances the world only through Host.Frame. Begin must
/// run first, because it registers the builders and loads the intro.
/// </summary>
public static class Game {

	/// <summary>
	/// Begin registers BuildIntro under this name and starts the game with it.
	/// </summary>
	public const string INTRO_SCENE = "intro";
	// The scene that CutScenePlayer.LoadNextLevel loads.
	public const string GAME_SCENE = "dontshootyourbuddy";
	/// <summary>
	/// One frame's length in seconds. wait converts seconds to frames with it: wait 1 gives
	/// Math.Round(1 / (1/60)) = 60 frames.
	/// </summary>
	public const float FRAME = 1f / 60f;
	// Frames run after a click or a key, so that the events it raises are delivered.
	const int SETTLE_FRAMES = 5;

	/// <summary>
	/// CreateCharacter builds a shoot mask from ZOMBIE_LAYER and the buddy's layer, and
	/// Physics2D.Raycast only hits boxes whose layer bit is in the mask. The cowboy's mask is (1
	/// &lt;&lt; 10) | (1 &lt;&lt; 9) = 1536. The trigger zones' layer is in no mask, so shots pass
	/// through them.
	/// </summary>
	const int COWBOY_LAYER = 8;
	const int OLDTIMER_LAYER = 9;
	const int ZOMBIE_LAYER = 10;
	const int TRIGGER_ZONE_LAYER = 11;

	/// <summary>
	/// Maps a button's name to its object and to the action a click runs. The action receives the
	/// button object, so it can reach components added after CreateButton returns. Because names
	/// are keys, a later button with the same name replaces the earlier one.
	/// </summary>
	static Dictionary<string, KeyValuePair<GameObject, Action<GameObject>>> buttons = new Dictionary<string, KeyValuePair<GameObject, Action<GameObject>>> ();
	/// <summary>
	/// The current game scene's winner figures, listed by Show when active. BuildGame clears the
	/// list.
	/// </summary>
	static List<GameObject> winnerFigures = new List<GameObject> ();

	/// <summary>
	/// Reads commands from standard input until input ends or the game quits, and prints every
	/// answer that is not empty.
	/// </summary>
	public static void Main (string[] args) {
		// Only the exact pair "--platform Android" selects Android. Any other arguments, or none,
		// run as LinuxPlayer.
		Begin (args.Length == 2 && args[0] == "--platform" && args[1] == "Android" ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer);
		string line;
		// hasQuit is checked before each read, so a command that makes the game quit ends the loop
		// without waiting for another line.
		while (!Application.hasQuit && (line = Console.ReadLine ()) != null) {
			string answer = Command (line);
			if (answer.Length > 0) {
				Console.WriteLine (answer);
			}
		}
		// When input simply runs out, hasQuit stays false and nothing more is printed.
		if (Application.hasQuit) {
			Console.WriteLine ("the game quit");
		}
	}

	/// <summary>
	/// The platform is set before Host.Start builds the scene, so it is already in place when the
	/// following Frame runs the scripts' Awake and Start.
	/// </summary>
	public static void Begin (RuntimePlatform platform) {
		Application.platform = platform;
		SceneManager.scenes[INTRO_SCENE] = BuildIntro;
		SceneManager.scenes[GAME_SCENE] = BuildGame;
		// Host.Start resets time, input and the one-shot sound list, then builds the intro. The
		// single Frame then gives the intro's scripts Awake, Start and a first Update.
		Host.Start (INTRO_SCENE);
		Host.Frame (FRAME);
	}

	public static string Command (string line) {
		// Splitting at the first space only keeps button names whole: "click New Round" gives the
		// command "click" and the argument "New Round". A blank line gives an empty command and an
		// empty answer.
		string[] words = line.Trim ().Split (' ', 2);
		string argument = words.Length > 1 ? words[1].Trim () : string.Empty;
		switch (words[0]) {
			case "click":
				return Click (argument);
			case "key":
				// Several keys, such as "key A L", are held in the same frame.
				List<KeyCode> keys = new List<KeyCode> ();
				foreach (string name in argument.Split (' ')) {
					KeyCode key;
					// Key names are matched ignoring case, so "key space" works. Any name that
					// doesn't parse stops the command before any key is pressed.
					if (!Enum.TryParse (name, true, out key)) {
						return "no key " + name;
					}
					keys.Add (key);
				}
				// Press makes a key down for one frame and held until it is released. One frame
				// runs with the keys held, then they are released and SETTLE_FRAMES more frames
				// run.
				keys.ForEach (Input.Press);
				Run (1);
				keys.ForEach (Input.Release);
				Run (SETTLE_FRAMES);
				return string.Empty;
			case "wait":
				float seconds;
				// Parsing with the invariant culture means "0.5" is read the same way whatever the
				// system locale is.
				if (!float.TryParse (argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
					return "wait takes seconds";
				}
				// The time is rounded to whole frames. wait 0.01 is 0.6 frames and rounds to 1,
				// while 0 or a negative time runs no frames at all.
				Run ((int)Math.Round (seconds / FRAME));
				return string.Empty;
			case "show":
				return Show ();
			case "":
				return string.Empty;
			default:
				return "unknown command: " + line;
		}
	}

	/// <summary>
	/// Stops as soon as the game quits, so no frame runs after Application.Quit.
	/// </summary>
	static void Run (int frames) {
		for (int i = 0; i < frames && !Application.hasQuit; i++) {
			Host.Frame (FRAME);
		}
	}

	/// <summary>
	/// Does what the button's OnClick would, raises EVENT_CLICKED_BUTTON, and then runs settle
	/// frames so the effects appear in the next show.
	/// </summary>
	static string Click (string name) {
		KeyValuePair<GameObject, Action<GameObject>> button;
		// An entry whose object is null is reported the same way as an unknown name.
		if (!buttons.TryGetValue (name, out button) || button.Key == null) {
			return "no button " + name;
		}
		// A button the game has deactivated or moved off screen can't be clicked, just as a player
		// couldn't reach it.
		if (!IsOnScreen (button.Key)) {
			return name + " can't be clicked: it is not on screen";
		}
		// The action runs before the click event is raised, so the button's own script handles its
		// click first.
		button.Value (button.Key);
		EventManager.Instance.triggerEvent (EventManager.EVENT_CLICKED_BUTTON);
		Run (SETTLE_FRAMES);
		return string.Empty;
	}

	// Hidden objects are parked far above the screen or behind the camera.
	static bool IsOnScreen (GameObject gameObject) {
		Vector3 position = gameObject.transform.position;
		// An object counts as visible when it is active in the hierarchy, has |y| under 5000 and z
		// under 1000. For example, y = -6000 or z = 1000 hides it.
		return gameObject.activeInHierarchy && Math.Abs (position.y) < 5000 && position.z < 1000;
	}

	/// <summary>
	/// Builds a text snapshot: the time and the visible texts, then the game part while
	/// EventManager.Instance is set, and finally the sounds. The intro builds no EventManager.
	/// </summary>
	public static string Show () {
		StringBuilder screen = new StringBuilder ();
		screen.AppendLine ("time " + Number (Time.time));
		foreach (Text text in Object.FindObjectsOfType<Text> ()) {
			// A text is listed only if it is enabled, not fully transparent, not empty and on
			// screen. A partial alpha is appended, so a text fading in shows something like "
			// (alpha 0.5)".
			if (text.enabled && text.color.a > 0 && text.text.Length > 0 && IsOnScreen (text.gameObject)) {
				screen.AppendLine ("text " + text.name + ": " + text.text + (text.color.a < 1 ? " (alpha " + Number (text.color.a) + ")" : string.Empty));
			}
		}
		if (EventManager.Instance != null) {
			List<string> onScreen = new List<string> ();
			foreach (KeyValuePair<string, KeyValuePair<GameObject, Action<GameObject>>> button in buttons) {
				if (IsOnScreen (button.Value.Key)) {
					onScreen.Add (button.Key);
				}
			}
			screen.AppendLine ("buttons: " + string.Join (", ", onScreen));
			foreach (Character character in Object.FindObjectsOfType<Character> ()) {
				screen.AppendLine (character.name + ": " + State (character));
			}
			foreach (GameObject figure in winnerFigures) {
				if (figure.activeInHierarchy) {
					screen.AppendLine ("winner figure: " + figure.name);
				}
			}
			foreach (AudioHandler music in Object.FindObjectsOfType<AudioHandler> ()) {
				AudioSource source = music.GetComponent<AudioSource> ();
				screen.AppendLine ("music: " + source.clip.name + (source.isPlaying ? ", playing" : ", stopped"));
			}
			List<Enemy> zombies = new List<Enemy> (Object.FindObjectsOfType<Enemy> ());
			// Zombies whose Renderer is disabled are left out, and the rest are listed left to
			// right by x.
			zombies.RemoveAll (zombie => !zombie.GetComponent<Renderer> ().enabled);
			zombies.Sort ((a, b) => a.transform.position.x.CompareTo (b.transform.position.x));
			screen.AppendLine ("zombies: " + string.Join (", ", zombies.ConvertAll (ZombieState)));
			foreach (Cloud cloud in Object.FindObjectsOfType<Cloud> ()) {
				screen.AppendLine ("cloud at x " + Number (cloud.transform.position.x));
			}
			screen.AppendLine ("camera size: " + Number (Camera.main.orthographicSize));
		}
		// The one-shot sounds are listed and then cleared, so each show reports only the sounds
		// played since the previous show or since Host.Start.
		screen.Append ("sounds: " + string.Join (", ", AudioSource.oneShots));
		AudioSource.oneShots.Clear ();
		return screen.ToString ();
	}

	static string Number (float value) {
		// Shows up to three decimals and drops trailing zeros: 0.5 gives "0.5", 1/3 gives "0.333"
		// and 2 gives "2".
		return value.ToString ("0.###", CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// The flags are joined in a fixed order, for example "ready shooting", and "idle" stands for
	/// none. The shooting flag comes from the animator state that CharacterAnimation plays.
	/// </summary>
	static string State (Character character) {
		List<string> states = new List<string> ();
		if (character.isReady) {
			states.Add ("ready");
		}
		if (character.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("shoot")) {
			states.Add ("shooting");
		}
		if (character.isDead) {
			states.Add ("dead");
		}
		if (character.isCheering) {
			states.Add ("cheering");
		}
		if (character.isDancing) {
			states.Add ("dancing");
		}
		return states.Count > 0 ? string.Join (" ", states) : "idle";
	}

	/// <summary>
	/// The first matching case wins, so a shot zombie is reported as shot even while attacking. A
	/// zombie that isn't ready yet is rising. Otherwise its Y rotation gives the direction, with
	/// 180 meaning left.
	/// </summary>
	static string ZombieState (Enemy zombie) {
		Animator animator = zombie.GetComponent<Animator> ();
		if (animator.GetBool ("shotFromFront")) {
			return "shot from the front";
		}
		if (animator.GetBool ("shotFromBehind")) {
			return "shot from behind";
		}
		if (zombie.isAttacking) {
			return "attacking";
		}
		if (!zombie.isReady) {
			return "rising";
		}
		return zombie.transform.localEulerAngles.y == 180 ? "walking left" : "walking right";
	}

	static void BuildIntro () {
		// Clearing the game's buttons means click finds none of them during the intro.
		buttons.Clear ();
		CutScenePlayer cutScenePlayer = new GameObject ("Cut scene").AddComponent<CutScenePlayer> ();
		cutScenePlayer.gameTitle = CreateText ("Title", "TITLE", 0, 200, null).gameObject;
		cutScenePlayer.credits = CreateText ("Credits", "CREDITS", 0, 100, null).gameObject;
		cutScenePlayer.creditsAudio = CreateText ("Audio credits", "AUDIO CREDITS", 0, 0, null).gameObject;
		cutScenePlayer.pressSpace = CreateText ("Press space", "PRESS SPACE", 0, -200, null).gameObject;
		cutScenePlayer.gameTitle.AddComponent<FadeVisibleBehavior> ();
		cutScenePlayer.credits.AddComponent<FadeVisibleBehavior> ();
		cutScenePlayer.pressSpace.AddComponent<FadeVisibleBehavior> ();
		// The audio credits get AudioCredits instead of the fade that the other three texts get.
		cutScenePlayer.creditsAudio.AddComponent<AudioCredits> ();
		GameObject introAudio = new GameObject ("Intro audio");
		introAudio.AddComponent<AudioSource> ();
		introAudio.AddComponent<IntroAudioHandler> ();
	}

	/// <summary>
	/// Builds the game scene and wires the scripts together by setting their public fields.
	/// Clearing buttons and winner figures first keeps objects from the destroyed previous scene
	/// out of click and show.
	/// </summary>
	static void BuildGame () {
		buttons.Clear ();
		winnerFigures.Clear ();
		new GameObject ("Event manager").AddComponent<EventManager> ();

		GameObject music = new GameObject ("Music");
		music.AddComponent<AudioSource> ();
		AudioHandler audioHandler = music.AddComponent<AudioHandler> ();
		// Clips only carry names, and those names are what show prints for music and sounds.
		audioHandler.StartGameClip = new AudioClip ("start game music");
		audioHandler.PlayingGameClip = new AudioClip ("playing music");
		audioHandler.RoundEndClip = new AudioClip ("round end music");
		audioHandler.GameOverClip = new AudioClip ("game over music");
		audioHandler.NewRoundClip = new AudioClip ("new round music");
		audioHandler.ClickButtonClip = new AudioClip ("click");

		// The characters stand at x -1.5 and 1.5. Each one's buddy layer is the other's own layer,
		// so each can shoot the other.
		Character cowboy = CreateCharacter ("Cowboy", -1.5f, COWBOY_LAYER, OLDTIMER_LAYER);
		Character oldtimer = CreateCharacter ("Oldtimer", 1.5f, OLDTIMER_LAYER, COWBOY_LAYER);

		// Zombies rise halfway between the two, from a prefab kept under an inactive holder.
		ZombieSpawner spawner = new GameObject ("Zombie spawner").AddComponent<ZombieSpawner> ();
		GameObject prefabs = new GameObject ("Prefabs");
		// Because the holder is inactive, the zombie under it is inactive in the hierarchy. Host
		// therefore never runs its Awake, Start or Update.
		prefabs.SetActive (false);
		GameObject zombie = new GameObject ("Zombie");
		zombie.transform.parent = prefabs.transform;
		zombie.layer = ZOMBIE_LAYER;
		zombie.AddComponent<Animator> ();
		BoxCollider2D zombieCollider = zombie.AddComponent<BoxCollider2D> ();
		zombieCollider.size = new Vector2 (0.2f, 0.4f);
		// Both Raycast and SendTriggerContacts skip disabled boxes, so the template's collider is
		// invisible to shots and to trigger zones.
		zombieCollider.enabled = false;
		zombie.AddComponent<Renderer> ();
		zombie.AddComponent<Enemy> ();
		zombie.AddComponent<ZombieAnimation> ();
		spawner.zombiePrefab = zombie;
		spawner.spawnedZombiesContainer = new GameObject ("Zombies");

		GameObject mainCamera = new GameObject ("Main camera");
		mainCamera.AddComponent<Camera> ();
		mainCamera.AddComponent<CameraHandler> ();
		// A screen pixel is a quarter of a sprite pixel at 100 a unit, as CameraHandler reckons.
		mainCamera.AddComponent<PixelPerfect> ().desiredHeightOfPixel = 1f / 400f;
		GameObject cloud = new GameObject ("Cloud");
		cloud.transform.position = new Vector3 (0.5f, 0.8f, 0);
		cloud.AddComponent<Renderer> ();
		cloud.AddComponent<Cloud> ();

		// The UI, in screen pixels.
		GameObject scoreBoard = CreateText ("Score board", string.Empty, 0, 360, null).gameObject;
		// Deactivating the board hides the four score texts parented to it as well, because
		// IsOnScreen and Show check activeInHierarchy.
		scoreBoard.SetActive (false);
		Text cowboyScore = CreateText ("Cowboy score", "0", -300, 360, scoreBoard.transform);
		Text oldtimerScore = CreateText ("Oldtimer score", "0", 300, 360, scoreBoard.transform);
		ScoreText cowboyScoreText = cowboyScore.gameObject.AddComponent<ScoreText> ();
		cowboyScoreText.characterToTrack = cowboy;
		// Each score text listens for its own character's zombie kills and death, for the buddy
		// being shot dead, and for a new game or round.
		cowboyScoreText.listenToEvent = new string[] { EventManager.EVENT_ZOMBIE_WAS_SHOT_BY_COWBOY, EventManager.EVENT_COWBOY_WAS_KILLED_BY_ZOMBIE, EventManager.EVENT_OLDTIMER_WAS_SHOT_DEAD, EventManager.EVENT_NEW_GAME, EventManager.EVENT_NEW_ROUND };
		ScoreText oldtimerScoreText = oldtimerScore.gameObject.AddComponent<ScoreText> ();
		oldtimerScoreText.characterToTrack = oldtimer;
		oldtimerScoreText.listenToEvent = new string[] { EventManager.EVENT_ZOMBIE_WAS_SHOT_BY_OLDTIMER, EventManager.EVENT_OLDTIMER_WAS_KILLED_BY_ZOMBIE, EventManager.EVENT_COWBOY_WAS_SHOT_DEAD, EventManager.EVENT_NEW_GAME, EventManager.EVENT_NEW_ROUND };
		ScoreHandler scoreHandler = new GameObject ("Score handler").AddComponent<ScoreHandler> ();
		// The round wins sit on the score board at y 320, under the scores at 360.
		scoreHandler.playerOneWinUI = CreateText ("Cowboy round wins", "0", -300, 320, scoreBoard.transform).gameObject;
		scoreHandler.playerTwoWinUI = CreateText ("Oldtimer round wins", "0", 300, 320, scoreBoard.transform).gameObject;

		Text timerText = CreateText ("Timer", string.Empty, 0, 320, null);
		Timer timer = timerText.gameObject.AddComponent<Timer> ();
		timer.timerImage = timerText.gameObject.AddComponent<Image> ();
		timer.timerDescription = CreateText ("Timer description", "TIME LEFT", 0, 340, null).gameObject;

		UIHandler uiHandler = new GameObject ("UI").AddComponent<UIHandler> ();
		uiHandler.roundNumberText = CreateText ("Round", string.Empty, 0, 200, null);
		uiHandler.victoryExplanationWinByHigherScore = CreateText ("Higher score", "MORE ZOMBIES SHOT", 0, 100, null);
		uiHandler.victoryExplanationWinByShotByBuddy = CreateText ("Shot by buddy", "SHOT BY BUDDY", 0, 100, null);
		uiHandler.victoryExplanationWinByBuddyWasEaten = CreateText ("Buddy was eaten", "BUDDY WAS EATEN", 0, 100, null);
		uiHandler.victoryExplanationWinByLastToKillAZombie = CreateText ("Last kill", "LAST TO SHOOT A ZOMBIE", 0, 100, null);
		// All four explanations share the spot at y 100 and start disabled. Show skips disabled
		// texts, so only the ones the game enables appear.
		uiHandler.victoryExplanationWinByHigherScore.enabled = false;
		uiHandler.victoryExplanationWinByShotByBuddy.enabled = false;
		uiHandler.victoryExplanationWinByBuddyWasEaten.enabled = false;
		uiHandler.victoryExplanationWinByLastToKillAZombie.enabled = false;
		uiHandler.instructions = CreateText ("Instructions", "SHOOT THE ZOMBIES, NOT YOUR BUDDY", 0, 0, null).gameObject;
		// The hint is a child of the instructions, so it disappears whenever they are deactivated.
		CreateText ("Keyboard hint", "KEYS: A AND L SHOOT, ESCAPE QUITS", 0, -40, uiHandler.instructions.transform).gameObject.AddComponent<DesktopComputerHint> ();
		uiHandler.ScoreBoardContainer = scoreBoard;

		Text winnerText = CreateText ("Winner", string.Empty, 0, 150, null);
		winnerText.gameObject.AddComponent<WinnerText> ();

		GameStateHandler gameState = new GameObject ("Game state").AddComponent<GameStateHandler> ();
		gameState.audioHandler = music;
		gameState.gameplayAudioClip = audioHandler.PlayingGameClip;
		// The winner figures sit above each character's x, at y 0.5.
		gameState.cowboyWinnerGameobject = CreateWinnerFigure ("Cowboy winner", -1.5f);
		gameState.oldtimerWinnerGameobject = CreateWinnerFigure ("Oldtimer winner", 1.5f);
		gameState.winnerText = winnerText.gameObject;
		gameState.scoreCowboy = cowboyScore.gameObject;
		gameState.scoreOldtimer = oldtimerScore.gameObject;

		// Buttons do what the scene's OnClick would.
		CreateSelectButton ("Select Cowboy", -300, cowboy, EventManager.EVENT_PLAYER_ONE_CLICKED_SELECT);
		CreateSelectButton ("Select Oldtimer", 300, oldtimer, EventManager.EVENT_PLAYER_TWO_CLICKED_SELECT);
		uiHandler.ShootButtonCowboy = CreateShootButton ("Shoot Cowboy", -300, cowboy, KeyCode.A);
		uiHandler.ShootButtonOldtimer = CreateShootButton ("Shoot Oldtimer", 300, oldtimer, KeyCode.L);
		// AddComponent runs right after CreateButton returns and before any click, so GetComponent
		// inside the action finds the NewRoundButton. The button's script handles the click first,
		// and then EVENT_NEW_ROUND is raised.
		CreateButton ("New Round", 0, -300, button => {
			button.GetComponent<NewRoundButton> ().UIeventClickedButton ();
			EventManager.Instance.triggerEvent (EventManager.EVENT_NEW_ROUND);
		}).AddComponent<NewRoundButton> ();
		CreateButton ("New Game", 0, -250, button => {
			button.GetComponent<NewGameButton> ().UIeventClickedButton ();
			EventManager.Instance.triggerEvent (EventManager.EVENT_NEW_GAME);
		}).AddComponent<NewGameButton> ();
		// Audio and Mute only raise events. An AudioStateText object is added below.
		CreateButton ("Audio", 300, -350, button => EventManager.Instance.triggerEvent (EventManager.EVENT_TOGGLE_AUDIO));
		CreateButton ("Mute", 350, -350, button => EventManager.Instance.triggerEvent (EventManager.EVENT_MUTE_AUDIO));
		CreateText ("Audio state", "Audio is ON", 300, -380, null).gameObject.AddComponent<AudioStateText> ();

		Text version = CreateText ("Version", string.Empty, 300, -400, null);
		version.gameObject.AddComponent<VersionHandler> ().versionInfoText = version;
		version.gameObject.AddComponent<VersionInfo> ();
	}

	/// <summary>
	/// Each character gets an animator, audio, a gun, a Character, a 0.2 by 0.4 body collider and
	/// CharacterAnimation, with a shoot mask covering zombies and the buddy.
	/// </summary>
	static Character CreateCharacter (string name, float x, int layer, int buddyLayer) {
		GameObject body = new GameObject (name);
		body.layer = layer;
		body.transform.position = new Vector3 (x, 0, 0);
		// They face each other: the one on the right is turned about Y.
		if (x > 0) {
			body.transform.localEulerAngles = new Vector3 (0, 180, 0);
		}
		body.AddComponent<Animator> ();
		body.AddComponent<AudioSource> ();
		Gun gun = body.AddComponent<Gun> ();
		gun.fireClip = new AudioClip (name + " gun fire");
		gun.retrieveClip = new AudioClip (name + " gun retrieve");
		Character character = body.AddComponent<Character> ();
		// For the oldtimer, with the cowboy's layer 8 as buddy, this is (1 << 10) | (1 << 8) =
		// 1280.
		character.shootLayerMask = (1 << ZOMBIE_LAYER) | (1 << buddyLayer);
		body.AddComponent<BoxCollider2D> ().size = new Vector2 (0.2f, 0.4f);
		body.AddComponent<CharacterAnimation> ();

		// A zombie that walks into this zone, a little in front of him, gets him.
		GameObject zone = new GameObject (name + " trigger zone");
		zone.layer = TRIGGER_ZONE_LAYER;
		zone.transform.parent = body.transform;
		// The zone sits at 80% of the character's x, toward the middle: x -1.5 gives -1.2 and x
		// 1.5 gives 1.2. Its 0.1 width keeps it clear of the body's box, which starts 0.3 further
		// out.
		zone.transform.position = new Vector3 (x * 0.8f, 0, 0);
		BoxCollider2D zoneCollider = zone.AddComponent<BoxCollider2D> ();
		// As a trigger, the zone's object gets OnTriggerEnter2D from SendTriggerContacts each time
		// another enabled box starts to overlap it. Trigger.parent links the zone back to the
		// body.
		zoneCollider.isTrigger = true;
		zoneCollider.size = new Vector2 (0.1f, 0.4f);
		zone.AddComponent<Renderer> ();
		zone.AddComponent<Trigger> ().parent = body;
		return character;
	}

	static GameObject CreateWinnerFigure (string name, float x) {
		GameObject figure = new GameObject (name);
		figure.transform.position = new Vector3 (x, 0.5f, 0);
		figure.AddComponent<Renderer> ();
		winnerFigures.Add (figure);
		return figure;
	}

	static Text CreateText (string name, string content, float x, float y, Transform parent) {
		GameObject gameObject = new GameObject (name);
		gameObject.AddComponent<RectTransform> ().position = new Vector3 (x, y, 0);
		// A null parent makes the text top-level. The score texts pass the score board, so they
		// follow its active state.
		gameObject.transform.parent = parent;
		Text text = gameObject.AddComponent<Text> ();
		text.text = content;
		return text;
	}

	static GameObject CreateButton (string name, float x, float y, Action<GameObject> onClick) {
		GameObject button = new GameObject (name);
		button.AddComponent<RectTransform> ().position = new Vector3 (x, y, 0);
		// Registers the button under its name for click and show.
		buttons[name] = new KeyValuePair<GameObject, Action<GameObject>> (button, onClick);
		return button;
	}

	static void CreateSelectButton (string name, float x, Character character, string selectEvent) {
		// A side's select and shoot buttons share one spot at y -300. Which of them can be clicked
		// depends on which one IsOnScreen accepts.
		CreateButton (name, x, -300, button => {
			button.GetComponent<SelectPlayerButton> ().UIeventClickedButton ();
			// The button's script hears the click, then the character is set ready, and only then
			// is the select event raised, so listeners already see the character as ready.
			character.SetReady ();
			EventManager.Instance.triggerEvent (selectEvent);
		}).AddComponent<SelectPlayerButton> ();
	}

	static GameObject CreateShootButton (string name, float x, Character character, KeyCode key) {
		// The action calls TriggerShooting on the ShootButton added just below, and the key is
		// stored on that ShootButton as shootKey.
		GameObject button = CreateButton (name, x, -300, shootButton => shootButton.GetComponent<ShootButton> ().TriggerShooting ());
		ShootButton shootButton = button.AddComponent<ShootButton> ();
		shootButton.characterWhoShoots = character.gameObject;
		shootButton.shootKey = key;
		return button;
	}
}
