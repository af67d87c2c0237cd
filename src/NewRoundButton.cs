/*
 * Keeps a UI button off-screen until a round ends. Start caches its original position and parks it
 * far above the screen, the round-end event restores it, and game over or a click moves it away
 * again.
 */
using UnityEngine;

public class NewRoundButton : MonoBehaviour
{
	Vector2 originalPosition;
	RectTransform rect;

	// Use this for initialization
	void Start ()
	{
		EventManager.Instance.subscribe (gameObject, EventManager.EVENT_ENTER_STATE_ROUND_ENDS);
		EventManager.Instance.subscribe (gameObject, EventManager.EVENT_GAME_OVER);

		if (rect == null) {
			rect = GetComponent<RectTransform> ();
			// Cached only on the first Start, so that a parked position never overwrites the
			// on-screen one.
			originalPosition = rect.position;
		}
		rect.position = new Vector2 (0, 10000);
	}

	public void notify (string eventType)
	{
		switch (eventType) {
			case EventManager.EVENT_ENTER_STATE_ROUND_ENDS:
				rect.position = originalPosition;
				break;

			case EventManager.EVENT_GAME_OVER:
				rect.position = new Vector2 (0, 5000);
				break;
			default:
				Debug.LogError ("Pardon me, but I do not know how to proceed with event type of: " + eventType);
				break;
		}
	}

	// invoked by UI system when pressing the button
	public void UIeventClickedButton ()
	{
		// hide the button behind screen
		rect.position = new Vector2 (0, 10000);
	}
}
