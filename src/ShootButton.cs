/*
 * Lets one character shoot by key or button, showing the button only while a shot is allowed.
 * EventManager events enable, disable and lock it. TriggerShooting sends "Shoot" to the character
 * and hides the button until that character's shooting-done event arrives.
 */
using UnityEngine;

public class ShootButton : MonoBehaviour {

	public GameObject characterWhoShoots;
	public bool isButtonEnabled;
	public KeyCode shootKey;

	RectTransform rect;
	Vector2 originalPosition;
	/// <summary>
	/// While true, EnableButton and DisableButton do nothing, so the button stays hidden after a
	/// round ends until entering the playing state unlocks it.
	/// </summary>
	public bool locked;
	
	// Use this for initialization
	void Start () {
		DisableButton();

		Debug.Log("ShootButton register event listener");

		// The shooting-done event is chosen by the character object's name; any other name
		// subscribes to neither.
		if(characterWhoShoots.name == "Cowboy") {
				EventManager.Instance.subscribe(this.gameObject, "EVENT_SHOOTING_DONE_COWBOY");
		} else if(characterWhoShoots.name == "Oldtimer") {
				EventManager.Instance.subscribe(this.gameObject, "EVENT_SHOOTING_DONE_OLDTIMER");
		}

		EventManager.Instance.subscribe(this.gameObject, "EVENT_CHARACTER_DIED");
		EventManager.Instance.subscribe(this.gameObject, "EVENT_ENTER_PLAYING_GAME_STATE");
		EventManager.Instance.subscribe(this.gameObject, "EVENT_ENTER_STATE_ROUND_ENDS");
	}

	public void Update() {
		// GetKey stays true while the key is held, but TriggerShooting disables the button, so
		// holding the key fires once per enable.
		if(Input.GetKey(shootKey) && isEnabled() && !locked) {
			TriggerShooting();
		}
	}

	public void notify(string eventType) {
		switch(eventType) {
		case "EVENT_ENTER_PLAYING_GAME_STATE":
			unlockButtonState();
			EnableButton();
			break;
		case "EVENT_CHARACTER_DIED":
			DisableButton();
			break;
		case "EVENT_SHOOTING_DONE_COWBOY":
			EnableButton();
			break;
		case "EVENT_SHOOTING_DONE_OLDTIMER":
			EnableButton();
			break;
		case "EVENT_ENTER_STATE_ROUND_ENDS":
			// Disable must run before Lock; locking first would turn DisableButton into a no-op
			// and leave the button showing.
			DisableButton();
			LockButtonState();
			break;
		default:
			Debug.LogError("Sir, I don't understand what to do with this type of event:" + eventType);
			break;
		}	
	}

	public void LockButtonState() {
		locked = true;
	}

	public void unlockButtonState() {
		locked = false;
	}

	public void TriggerShooting() {
		DisableButton();
		characterWhoShoots.SendMessage("Shoot");
	}

	public void DisableButton() {
		if(!locked) {
			isButtonEnabled = false;
			
			if(rect == null) {
				rect = this.GetComponent<RectTransform>();
				// Cached on first use, before any move, so it holds the layout position; Start's
				// DisableButton call does this.
				originalPosition = rect.position;	
			}
			
			rect.position = new Vector2(0, 10000);
		}
	}

	bool isEnabled() {
		return isButtonEnabled;
	}

	public void EnableButton() {
		if(!locked) {	
			isButtonEnabled = true;
			
			if(rect == null) {
				rect = this.GetComponent<RectTransform>();
				originalPosition = rect.position;	
			}
			
			rect.position = originalPosition;
		}
	}

}
