using UnityEngine;

// Tell unity this should run in editor
[ExecuteInEditMode] 
public class PixelPerfect : MonoBehaviour {

	// Set desired height of a pixel in game-world
	// Base this on the sprite-logo used for highlighting a player
	public float desiredHeightOfPixel = 10f;

	/// <summary>
	/// Runs in edit mode too. Screen.height/2 is integer division, so an odd height of 601 gives
	/// 300 before scaling.
	/// </summary>
	void Update() {
		// Main camera = camera used in scene
		Camera.main.orthographicSize = Screen.height/2 * desiredHeightOfPixel;
	}
}
