using UnityEngine;

/// <summary>
/// Holds a reference to an audio object and has no behaviour of its own.
/// </summary>
public class PersistentDataHandler : MonoBehaviour {

	public GameObject audioSource;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
