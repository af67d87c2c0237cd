using UnityEngine;

/// <summary>
/// Empty component; the Start and Update stubs do nothing each frame.
/// </summary>
public class IntroAudioHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
