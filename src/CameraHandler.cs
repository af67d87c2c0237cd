using UnityEngine;

public class CameraHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Orthographic size is half the visible height in world units; assuming 100 pixels per
		// unit and a 4x zoom, a 800 px screen gives 800/2/100/4 = 1.
		GetComponent<Camera>().orthographicSize = Screen.height/2f/100f/4f;
	}
}
