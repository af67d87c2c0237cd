/*
 * Shows a character's score in the Text on this object. Whichever event names are listed in
 * listenToEvent drive it; notify raises, resets or drops the score, and each change rewrites the
 * text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreText : MonoBehaviour {

	public Text textComponent;
	public Character characterToTrack;

	public int score;
	
	public string[] listenToEvent;

	// Use this for initialization
	void Start () {
		textComponent = this.GetComponent<Text>();
		// Subscriptions come only from this array, so notify receives just the events listed here.
		foreach(string s in listenToEvent) {
			EventManager.Instance.subscribe(this.gameObject, s);
		}
	}

	public void increaseScore() {
		score = score + 1;
	
		updateUItext();
	}

	void updateUItext() {
		textComponent.text = score.ToString();
	}

	public void zeroScore() {
		// Uses -1, not 0, so after a death the text shows "-1" until a new round or game resets it
		// to 0.
		score = -1;

		updateUItext();
	}

	public void resetScore() {
		score = 0;

		updateUItext();
	}

	public void notify(string eventType) {
		switch(eventType) {
		case "EVENT_COWBOY_WAS_SHOT_DEAD":
		case "EVENT_OLDTIMER_WAS_SHOT_DEAD":
			zeroScore();
			break;
		case "EVENT_NEW_GAME":
		case "EVENT_NEW_ROUND":
			resetScore();
			break;
		case "EVENT_OLDTIMER_WAS_KILLED_BY_ZOMBIE":
		case "EVENT_COWBOY_WAS_KILLED_BY_ZOMBIE":
			zeroScore();
			break;
		case "EVENT_ZOMBIE_WAS_SHOT_BY_COWBOY":
		case "EVENT_ZOMBIE_WAS_SHOT_BY_OLDTIMER":
			increaseScore();
			break;
		default:
			Debug.LogError("I do not know what to do with this event type: " + eventType);
			break;
		}
	}

	public void getName() {
		Debug.Log(this.gameObject.name);
	}

}
