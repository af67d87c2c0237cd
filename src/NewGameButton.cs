using UnityEngine;

/// <summary>
/// Left in place at start and brought back on game over; it hides itself when clicked by moving
/// off-screen.
/// </summary>
public class NewGameButton : MonoBehaviour {

	Vector2 originalPosition;
	RectTransform rect;
	// Use this for initialization
	void Start () {
		EventManager.Instance.subscribe(this.gameObject, "EVENT_GAME_OVER");
		
		if(rect == null) {
			rect = this.GetComponent<RectTransform>();
			originalPosition = rect.position;	
		}
	}
	
	void notify(string eventType) {
		// Every subscribed event shows the button; only game over is subscribed.
		rect.position = originalPosition;
	}
	
	public void UIeventClickedButton() {
		rect.position = new Vector2(0, 10000);
	}
}
