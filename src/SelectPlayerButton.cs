/*
 * Shows or hides this button by moving its RectTransform between its starting spot and a point far
 * off screen. It is visible for a new game or round, and hidden when a round ends or when it is
 * clicked.
 */
using UnityEngine;

public class SelectPlayerButton : MonoBehaviour {

	public Vector2 originalPosition;
	RectTransform rect;
	// Use this for initialization
	void Start () {
		EventManager.Instance.subscribe(this.gameObject, "EVENT_ENTER_STATE_ROUND_ENDS");
		EventManager.Instance.subscribe(this.gameObject, "EVENT_NEW_ROUND");
		EventManager.Instance.subscribe(this.gameObject, "EVENT_NEW_GAME");
		if(rect == null) {
			rect = this.GetComponent<RectTransform>();
			originalPosition = rect.position;	
		}
		
		// The original position is cached before this move, so a later new game or new round puts
		// the button back where the scene placed it.
		rect.position = new Vector2(0, 10000);
	}

	public void notify(string eventType) {
		// Covers an event that arrives before Start has cached rect.
		if(rect == null) {
			rect = this.GetComponent<RectTransform>();
			originalPosition = rect.position;	
		}
		switch(eventType) {
		case ("EVENT_NEW_GAME"):
			rect.position = originalPosition;
			break;
		case ("EVENT_NEW_ROUND"):
		    rect.position = originalPosition;
			break;
		case ("EVENT_ENTER_STATE_ROUND_ENDS"):
			rect.position = new Vector2(0, 10000);
			break;
		default:
			Debug.LogError("Pardon me, but I do not know how to proceed with event type of: " + eventType);
			break;		
		}		
	}
	public void UIeventClickedButton() {
		rect.position = new Vector2(0, 10000);
	}

	void OnMouseEnter() {
		Debug.Log("mouse entered");
	}
}
