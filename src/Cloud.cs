using UnityEngine;

public class Cloud : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Drifts left at 0.01 units per second, independent of frame rate.
		transform.Translate (Vector3.left * Time.deltaTime*0.01f);
	}
}
