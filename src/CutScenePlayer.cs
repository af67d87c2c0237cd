/*
 * Plays a timed intro. Start hides four objects, and Update reveals each one as the seconds since
 * Awake pass 5, 8, 10 and 16. The game scene loads after 30 seconds, or as soon as Space is held.
 */
using UnityEngine;

public class CutScenePlayer : MonoBehaviour {

	public GameObject gameTitle;
	public GameObject credits;
	public GameObject creditsAudio;
	public GameObject pressSpace;

	public float startTime;

	// Use this for initialization
	void Start () {
		gameTitle.SetActive (false);
		credits.SetActive (false);
		creditsAudio.SetActive (false);
		pressSpace.SetActive (false);

	}
	
	void Awake () {
		startTime = Time.time;
	}

	public void LoadNextLevel() {
		Application.LoadLevel ("dontshootyourbuddy");
	}

	// Update is called once per frame
	void Update () {
		if (Time.time - startTime > 5f) {
			gameTitle.SetActive (true);
		}
		if (Time.time - startTime > 8f) {
			credits.SetActive (true);
		}
		if (Time.time - startTime > 10f) {
			creditsAudio.SetActive (true);
		}
		if (Time.time - startTime > 16f) {
			pressSpace.SetActive (true);
		}

		if (Time.time - startTime > 30f) {
			LoadNextLevel();
		}

		// Checked every frame, apart from the timers, so Space skips the intro at any point.
		if(Input.GetKey(KeyCode.Space)) {
			LoadNextLevel();
		}


	}
}
