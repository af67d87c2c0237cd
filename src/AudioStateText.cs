/*
 * Keeps the UI Text on this object in step with the audio state. Start subscribes to the muted and
 * on events, and notify writes "Audio is OFF" or "Audio is ON" when the event manager delivers one
 * of them.
 */
using UnityEngine;

/**
 * Make sure that Text component exists
 * */
public class AudioStateText : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		EventManager.Instance.subscribe (gameObject, EventManager.EVENT_AUDIO_IS_MUTED);
		EventManager.Instance.subscribe (gameObject, EventManager.EVENT_AUDIO_IS_ON);
	}

	void notify (string eventType)
	{
		switch (eventType) {
			case EventManager.EVENT_AUDIO_IS_ON:
				gameObject.GetComponent<UnityEngine.UI.Text> ().text = "Audio is ON";
				break;

			case EventManager.EVENT_AUDIO_IS_MUTED:
				gameObject.GetComponent<UnityEngine.UI.Text> ().text = "Audio is OFF";
				break;
				
			default:
				Debug.LogError ("Awww... what now? eventtype:" + eventType);
				break;
		}
	}
}
