/*
 * Controls one zombie. It walks sideways in a random direction once its rise animation calls
 * SetReady. It dies either when shot (Die, sent by a character's raycast) or when a round ends.
 * Both death paths disable the collider, queue an unsubscription from round-end events and destroy
 * the object five seconds later through a coroutine.
 */
using UnityEngine;
using System.Collections;

public class Enemy : MonoBehaviour
{
	const int MOVE_DIRECTION_LEFT = 0;
	const int MOVE_DIRECTION_RIGHT = 1;
	public Animator animator;
	public float movementSpeed = 0.1f;
	public int moveDirection;
	public bool isAlive;
	public bool isAttacking;
	public bool isReady;
	public bool aboutToBeDestroyed;


	// Use this for initialization
	void Start ()
	{
		isAlive = true;
		animator = GetComponent<Animator> ();
		// Random.Range with integer bounds excludes the maximum, so this yields 0 or 1, matching
		// the two direction constants.
		moveDirection = Random.Range (0, 2);
		if (moveDirection == MOVE_DIRECTION_LEFT) {
			// Turning 180 degrees about Y makes the positive local x used in Update point left.
			transform.localEulerAngles = new Vector3 (0, 180, 0);
		}
		Subscribe ();
		name = "zombie" + Random.Range (0, 100000);
	}

	public void AttackCharacter ()
	{
		isAttacking = true;
		animator.SetBool ("isAttacking", isAttacking);
	}

	void Unsubscribe ()
	{
		EventManager.Instance.unsubscribe (gameObject, EventManager.EVENT_ENTER_STATE_ROUND_ENDS);
	}

	void Subscribe ()
	{
		EventManager.Instance.subscribe (gameObject, EventManager.EVENT_ENTER_STATE_ROUND_ENDS);
	}

	// Update is called once per frame
	void Update ()
	{
		if (isReady && !isAttacking) {
			// Translate works in local space, so the facing set in Start decides the direction; at
			// speed 0.1 and 60 frames per second that is about 0.0017 units a frame.
			transform.Translate (new Vector3 (movementSpeed * Time.deltaTime, 0, 0));
		}
	}

	public void notify (string eventType)
	{
		switch (eventType) {
			case EventManager.EVENT_ENTER_STATE_ROUND_ENDS:
				DieWithoutShooting ();
				break;
			default:
				Debug.LogError ("sir, I do not know what to do now for event of type: " + eventType);
				break;
		}
	}

	void DieWithoutShooting ()
	{
		GetComponent<Renderer> ().enabled = false;
		isReady = false;
		GetComponent<BoxCollider2D> ().enabled = false;
		aboutToBeDestroyed = true;
		// This is called from inside notify, while the manager walks its subscriber list; the
		// manager only queues the request, so that list is not changed mid-iteration.
		Unsubscribe ();
		StartCoroutine (LateDestroy ());
	}

	void Die (bool wasShotFromLeft)
	{
		// "wasShotFromLeft" means they were shot by cowboy
		bool wasShotFromRight = !wasShotFromLeft;

		bool shotFromBehind = false;
		bool shotFromFront = false;

		// Example: shot by the cowboy, from the left, while walking left means the bullet met the
		// zombie's face, so shotFromFront is set.
		if (wasShotFromLeft) {
			if (moveDirection == MOVE_DIRECTION_LEFT) {
				shotFromFront = true;
			}

			if (moveDirection == MOVE_DIRECTION_RIGHT) {
				shotFromBehind = true;
			}
		}

		if (wasShotFromRight) {
			if (moveDirection == MOVE_DIRECTION_LEFT) {
				shotFromBehind = true;
			}
			if (moveDirection == MOVE_DIRECTION_RIGHT) {
				shotFromFront = true;
			}
		}

		animator.SetBool ("shotFromBehind", shotFromBehind);
		animator.SetBool ("shotFromFront", shotFromFront);

		GetComponent<BoxCollider2D> ().enabled = false;
		isReady = false;
		isAlive = false;

		if (wasShotFromLeft) {
			EventManager.Instance.triggerEvent (EventManager.EVENT_ZOMBIE_WAS_SHOT_BY_COWBOY);
		} else {
			EventManager.Instance.triggerEvent (EventManager.EVENT_ZOMBIE_WAS_SHOT_BY_OLDTIMER);
		}
		Unsubscribe ();
		StartCoroutine (LateDestroy ());
	}

	void SetReady ()
	{

		// Called by the rise animation's event once the zombie is out of the ground; ignored once
		// destruction is scheduled.
		if (!aboutToBeDestroyed) {
			isReady = true;
			animator.SetBool ("isReady", isReady);
			GetComponent<BoxCollider2D> ().enabled = true;
		}
	}

	IEnumerator LateDestroy ()
	{
		// Keeps the object in the scene for five seconds before removing it.
		yield return new WaitForSeconds (5);
		Destroy (gameObject);
	}
}
