/*
 * Plays music on this object's AudioSource in response to EventManager game events, swapping the
 * clip for each game stage. It owns the mute state and broadcasts it as EVENT_AUDIO_IS_MUTED or
 * EVENT_AUDIO_IS_ON to listeners such as Gun. notify is the entry point for subscribed events, and
 * PlayClip starts playback only while unmuted.
 */
using UnityEngine;

public class AudioHandler : MonoBehaviour {

	/// <summary>
	/// Gates PlayClip and the click sound; Start clears it only after its first PlayClip call has
	/// already read it.
	/// </summary>
	public bool isMuted;
	public AudioClip PlayingGameClip;
	public AudioClip StartGameClip;
	public AudioClip RoundEndClip;
	public AudioClip GameOverClip;
	public AudioClip NewRoundClip;
	public AudioClip ClickButtonClip;

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<AudioSource>().clip = StartGameClip;
		PlayClip();
		EventManager.Instance.subscribe(this.gameObject, "EVENT_ENTER_PLAYING_GAME_STATE");
		EventManager.Instance.subscribe(this.gameObject, "EVENT_ENTER_STATE_ROUND_ENDS");
		EventManager.Instance.subscribe(this.gameObject, "EVENT_NEW_ROUND");
		EventManager.Instance.subscribe(this.gameObject, "EVENT_NEW_GAME");
		EventManager.Instance.subscribe(this.gameObject, "EVENT_TOGGLE_AUDIO");
		EventManager.Instance.subscribe(this.gameObject, "EVENT_CLICKED_BUTTON");
		EventManager.Instance.subscribe(this.gameObject, "EVENT_GAME_OVER");
		EventManager.Instance.subscribe(this.gameObject, "EVENT_MUTE_AUDIO");
		isMuted = false;
	}

	/// <summary>
	/// Runs on each scene load: lowers the volume to 0.4, subscribes to the same eight events
	/// again, and re-announces the current mute state so listeners in the new scene match it.
	/// </summary>
	void OnLevelWasLoaded(int level) {
		Debug.Log("level loaded:" + level);
		Debug.Log(EventManager.Instance);
		gameObject.GetComponent<AudioSource>().volume = 0.4f;
		EventManager.Instance.subscribe(this.gameObject, "EVENT_ENTER_PLAYING_GAME_STATE");
		EventManager.Instance.subscribe(this.gameObject, "EVENT_ENTER_STATE_ROUND_ENDS");
		EventManager.Instance.subscribe(this.gameObject, "EVENT_NEW_ROUND");
		EventManager.Instance.subscribe(this.gameObject, "EVENT_NEW_GAME");
		EventManager.Instance.subscribe(this.gameObject, "EVENT_TOGGLE_AUDIO");
		EventManager.Instance.subscribe(this.gameObject, "EVENT_CLICKED_BUTTON");
		EventManager.Instance.subscribe(this.gameObject, "EVENT_GAME_OVER");
		EventManager.Instance.subscribe(this.gameObject, "EVENT_MUTE_AUDIO");	
		if(isMuted) {
			EventManager.Instance.triggerEvent("EVENT_AUDIO_IS_MUTED");	
		} else {
			EventManager.Instance.triggerEvent("EVENT_AUDIO_IS_ON");
		}
	}
	
	// Update is called once per frame
	void Update () {

	}

	void notify(string eventType) {
		switch(eventType) {
		case "EVENT_TOGGLE_AUDIO":
			isMuted = !isMuted;
			// Muting stops the current clip; unmuting restarts whichever clip is already assigned
			// rather than choosing a new one.
			if(isMuted) {
				StopPlaying();
				EventManager.Instance.triggerEvent("EVENT_AUDIO_IS_MUTED");	
			} else {
				PlayClip();
				EventManager.Instance.triggerEvent("EVENT_AUDIO_IS_ON");
			}
			Debug.Log("toggling audio");
			break;
		case "EVENT_MUTE_AUDIO":
			isMuted = true;
			StopPlaying();
			Debug.Log("muting audio");
			EventManager.Instance.triggerEvent("EVENT_AUDIO_IS_MUTED");	
			break;
		case "EVENT_NEW_GAME":
			gameObject.GetComponent<AudioSource>().clip = StartGameClip;
			PlayClip();
			break;
		case "EVENT_ENTER_PLAYING_GAME_STATE":
			gameObject.GetComponent<AudioSource>().clip = PlayingGameClip;
			PlayClip();
			break;
		case "EVENT_GAME_OVER":
			gameObject.GetComponent<AudioSource>().clip = GameOverClip;
			PlayClip();
			break;
		case "EVENT_ENTER_STATE_ROUND_ENDS":
			gameObject.GetComponent<AudioSource>().clip = RoundEndClip;
			PlayClip();
			break;
		case "EVENT_NEW_ROUND":
			gameObject.GetComponent<AudioSource>().clip = NewRoundClip;
			PlayClip();
			break;
		case "EVENT_CLICKED_BUTTON":
			if(!isMuted)
				gameObject.GetComponent<AudioSource>().PlayOneShot(ClickButtonClip);
			break;
		default:
			// Reached only for an event name that none of the cases above handle.
			Debug.LogError("Awww... what now? eventtype:" + eventType);
			break;
		}
	}

	/// <summary>
	/// Flips the flag only; unlike EVENT_TOGGLE_AUDIO, it neither stops playback nor broadcasts the
	/// new state.
	/// </summary>
	public void toggleMute() {
		isMuted = !isMuted;
	}

	public void PlayClip() {
		if(!isMuted) 
			this.gameObject.GetComponent<AudioSource>().Play();
	}

	public void StopPlaying() {
		this.gameObject.GetComponent<AudioSource>().Stop();
	}
}
