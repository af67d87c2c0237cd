/*
 * Fades the black Image and/or Text on this object in, then out after 15 seconds, then back in
 * after 20 seconds with replacement text. The two coroutines start together in Start and only
 * change targetAlpha; Update moves the fade toward it every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class AudioCredits : MonoBehaviour {

	public Image img;
	public Text text;

	/// <summary>
	/// Only compared with 0.5, so 1 and 0.6 both mean "fade in" and 0 means "fade out".
	/// </summary>
	float targetAlpha;
	
	public float timer = 0f;

	// Use this for initialization
	void Start () {
		img = gameObject.GetComponent<Image>();
		text = gameObject.GetComponent<Text>();
		if(img != null) {
			img.color = new Color(0f, 0f, 0f, 0f);
		}
		if(text != null) {
			text.color = new Color(0f, 0f, 0f, 0f);
		}
		targetAlpha = 1f;
		
		StartCoroutine(hideAway());
		StartCoroutine(showWebsite());
	}

	void Update() {

		if(targetAlpha > 0.5) {
			// Rising by a third of deltaTime per frame, timer reaches its 0.6 cap after 1.8
			// seconds, so alpha peaks at 0.6; fading out from there also takes 1.8 seconds.
			timer += Time.deltaTime / 3;
			
			if(timer > 0.6f)
				timer = 0.6f;
			if(img != null) {
				img.color = new Color(0f, 0f, 0f, Mathf.Lerp(0f, 1.0f, timer));
			}
			if(text != null) {
				text.color = new Color(0f, 0f, 0f, Mathf.Lerp(0f, 1.0f, timer));
			}
		} else {
			timer -= Time.deltaTime / 3;
			
			if(timer < 0f)
				timer = 0f;
			if(img != null) {
				img.color = new Color(0f, 0f, 0f, Mathf.Lerp(0f, 1.0f, timer));
			}
			if(text != null) {
				text.color = new Color(0f, 0f, 0f, Mathf.Lerp(0f, 1.0f, timer));
			}
					
		}
	}

	IEnumerator hideAway() {
		yield return new WaitForSeconds(15);
		targetAlpha = 0f;
	}

	IEnumerator showWebsite() {
		yield return new WaitForSeconds(20);
		
		targetAlpha = 0.6f;
		if(text != null)
			text.text = "DON'T SHOOT YOUR BUDDY www.gamestudio.example/dontshootyourbuddy";
	}
}
