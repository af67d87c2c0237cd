/*
 * Invisible zone: hides its renderer at start, and any 2D collider entering it kills the parent
 * via DieByZombie and is sent AttackCharacter.
 */
using UnityEngine;

public class Trigger : MonoBehaviour {

	public GameObject parent;
	private ICharacter character;

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<Renderer>().enabled = false;
	}


	void OnTriggerEnter2D(Collider2D other) {
		Debug.Log("attacking: " + this.gameObject.name);
		parent.SendMessage("DieByZombie");
		other.gameObject.SendMessage("AttackCharacter");
	}
}
