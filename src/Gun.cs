/*
 * Plays fire and retrieve sounds on this object's AudioSource, skipping them while muted; the mute
 * flag follows AudioHandler's broadcast events instead of being read from AudioHandler.
 */
using UnityEngine;

public class Gun : MonoBehaviour {
    public AudioClip fireClip;
	public AudioClip retrieveClip;

	public bool isMuted;

	// Use this for initialization
	void Start () {
		EventManager.Instance.subscribe(this.gameObject, "EVENT_AUDIO_IS_MUTED");
		EventManager.Instance.subscribe(this.gameObject, "EVENT_AUDIO_IS_ON");
	}

	void notify(string eventType) {
		switch(eventType) {
		case "EVENT_AUDIO_IS_MUTED":
			isMuted = true;
			break;
		case "EVENT_AUDIO_IS_ON":
			isMuted = false;
			break;
		}
	}

    void PlayFireClip() {
		if(!isMuted)
        	this.gameObject.GetComponent<AudioSource>().PlayOneShot(this.fireClip);
    }

    void PlayRetrieveClip() {
		if(!isMuted)
        	this.gameObject.GetComponent<AudioSource>().PlayOneShot(this.retrieveClip);
    }
}
