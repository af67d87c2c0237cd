using UnityEngine;

/**
 * gameObject has to have either Image or Text (or both) components!
 * */
public class FadeVisibleBehavior : MonoBehaviour
{

	public UnityEngine.UI.Image img;
	public UnityEngine.UI.Text text;

	// Use this for initialization
	void Start ()
	{
		img = gameObject.GetComponent <UnityEngine.UI.Image> ();
		text = gameObject.GetComponent <UnityEngine.UI.Text> ();

		if (img != null) {
			// Overrides any colour set in the editor with transparent white.
			img.color = new Color (1, 1, 1, 0);
		}

		if (text != null) {
			text.color = new Color (1, 1, 1, 0);
		}
	}

	public float timer;

	// Update is called once per frame
	void Update ()
	{
		// Dividing by 3 makes timer reach 1 after three seconds; it is clamped so alpha stops at
		// 1.
		timer += Time.deltaTime / 3;
		if (timer > 1) {
			timer = 1;
		}

		if (img != null) {
			img.color = new Color (1, 1, 1, Mathf.Lerp (0, 1, timer));
		}

		if (text != null) {
			text.color = new Color (1, 1, 1, Mathf.Lerp (0, 1, timer));
		}

	}
}
