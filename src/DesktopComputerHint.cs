using UnityEngine;

/// <summary>
/// Hides the desktop hint on Android.
/// </summary>
public class DesktopComputerHint : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(Application.platform == RuntimePlatform.Android) {
			gameObject.SetActive(false);
		}
	}
}
