/*
 * Counts a round down on this object's Text while showtime is set, showing the timer image and
 * description only then. Entering the playing state records the start time. Once elapsed time
 * exceeds roundLength, it raises EVENT_ROUND_TIME_OVER a single time by clearing showtime.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {
	public Text _text;
	public Image timerImage;
	public GameObject timerDescription;
	public bool showtime;
	public float roundstarttime;
	public float elapsedtime;
	public float roundLength = 30.0f;

	// Use this for initialization
	void Start () {
		EventManager.Instance.subscribe(this.gameObject, "EVENT_ENTER_STATE_ROUND_ENDS");
		EventManager.Instance.subscribe(this.gameObject, "EVENT_ENTER_PLAYING_GAME_STATE");
		_text = this.GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		if(showtime) {
			elapsedtime = Time.time - roundstarttime;
			// Floors the remaining time: with 30 s and 29.5 s elapsed it shows 0, and just past 30
			// s it shows -1 for that last frame.
			_text.text = Mathf.FloorToInt(roundLength - elapsedtime).ToString();

			if (elapsedtime > roundLength) {
				EventManager.Instance.triggerEvent("EVENT_ROUND_TIME_OVER");
				showtime = false;
			}
			
			timerImage.enabled = true;
			timerDescription.SetActive(true);
		} else {
			_text.text = string.Empty;
			timerImage.enabled = false;
			timerDescription.SetActive(false);
		}
	}

	public void notify(string eventType) {
		switch(eventType) {
		case "EVENT_ENTER_PLAYING_GAME_STATE":
			showtime = true;
			roundstarttime = Time.time;
			break;
		case "EVENT_ENTER_STATE_ROUND_ENDS":
			showtime = false;
			break;
		default:
			Debug.LogError("I do not know what to do now with that sort of event: " + eventType);
			break;
		}
	}
}
