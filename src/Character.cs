/*
 * Drives one duelling character, known only by its GameObject name, "Cowboy" or "Oldtimer". Public
 * flags are set by outside calls (Shoot, SetReady, TriggerFlipHat, Die) and by event
 * notifications, and each frame UpdateAnimation copies them into Animator parameters. A shot is
 * resolved at once by a raycast. The end of the shot animation is found by polling animator state
 * and is reported as an event for that character. Deaths and shot completion go through the event
 * manager's queue, so listeners react in its LateUpdate, not during the call.
 */
using UnityEngine;



public class Character : MonoBehaviour, ICharacter
{
	public Animator animator;

	public bool isReady;

	public bool isFlippingHat;

	public bool isShooting;

	public bool isDead;

	public bool isDancing;

	public bool isCheering;

	public LayerMask shootLayerMask;

	/// <summary>
	/// Set once layer 0 has entered the "shoot" state, so that HandleAnimationEnd reports the
	/// return to "aiming" only once per shot.
	/// </summary>
	bool wasShooting;

	void Awake ()
	{
	}

	// Use this for initialization
	void Start ()
	{
		animator = GetComponent<Animator> ();

		EventManager.Instance.subscribe (gameObject, EventManager.EVENT_NEW_ROUND);
		EventManager.Instance.subscribe (gameObject, EventManager.EVENT_NEW_GAME);
		EventManager.Instance.subscribe (gameObject, EventManager.EVENT_CHARACTER_DIED);
		EventManager.Instance.subscribe (gameObject, EventManager.EVENT_PLAYER_ONE_WINS_GAME);
		EventManager.Instance.subscribe (gameObject, EventManager.EVENT_PLAYER_TWO_WINS_GAME);
		EventManager.Instance.subscribe (gameObject, EventManager.EVENT_ROUND_TIME_OVER);

		// Any name other than "Cowboy" takes the else branch and listens for the old timer's round
		// wins.
		if (isPlayerCowboy ()) {
			EventManager.Instance.subscribe (gameObject, EventManager.EVENT_COWBOY_WINS_ROUND);
			EventManager.Instance.subscribe (gameObject, EventManager.EVENT_COWBOY_WINS_ROUND_BECAUSE_LAST_KILL);
		} else {
			EventManager.Instance.subscribe (gameObject, EventManager.EVENT_OLDTIMER_WINS_ROUND);
			EventManager.Instance.subscribe (gameObject, EventManager.EVENT_OLDTIMER_WINS_ROUND_BECAUSE_LAST_KILL);
		}
	}

	// Update is called once per frame
	void Update ()
	{
		// UpdateAnimation fires the shoot trigger before HandleAnimationEnd polls, so the state
		// change it causes shows up on a later frame.
		UpdateInput ();

		UpdateAnimation ();

		HandleAnimationEnd ();
	}

	void shootingDone ()
	{
		if (gameObject.name == "Cowboy") {
			EventManager.Instance.triggerEvent (EventManager.EVENT_SHOOTING_DONE_COWBOY);
		} else if (gameObject.name == "Oldtimer") {
			EventManager.Instance.triggerEvent (EventManager.EVENT_SHOOTING_DONE_OLDTIMER);
		} else {
			Debug.LogError ("wrooong name used!");
		}
		isShooting = false;
	}

	void HandleAnimationEnd ()
	{
		AnimatorStateInfo animatorStateInfo = animator.GetCurrentAnimatorStateInfo (0);

		if (animatorStateInfo.IsName ("shoot")) {
			wasShooting = true;
		}

		if (animatorStateInfo.IsName ("aiming")) {
			// Example: frames in "shoot" set the flag, and the first later frame in "aiming" sends
			// the shooting-done event and clears it.
			if (wasShooting) {
				shootingDone ();
				wasShooting = false;
			}
		}
	}

	void UpdateInput ()
	{
	}

	void EventAnimation (string animationevent)
	{
		switch (animationevent) {
			case "shootingDone":
				Debug.LogWarning ("shootingDone event no longer does anything");
				break;

			case "flippedHat":
				// Called by an animation event when the flip ends; clearing the flag stops
				// UpdateAnimation from holding isFlippingHat on.
				isFlippingHat = false;
				break;
		}
	}

	public void TriggerFlipHat ()
	{
		isFlippingHat = true;
	}

	public void SendBullet ()
	{
		// Fires left by default; only the object named "Cowboy" fires right, and this flag tells
		// the hit target which side the shot came from.
		Vector2 aimVector = -Vector2.right;
		bool wasCowboyFiring = false;

		if (gameObject.name == "Cowboy") {
			aimVector = Vector2.right;
			wasCowboyFiring = true;
		}

		// The ray reaches 50 units and only hits colliders on shootLayerMask; the first collider
		// hit receives Die with the flag as its argument.
		RaycastHit2D hit = Physics2D.Raycast (transform.position, aimVector, 50, shootLayerMask);


		if (hit.collider != null) {
			hit.collider.gameObject.SendMessage ("Die", wasCowboyFiring);
		}
		gameObject.SendMessage ("PlayFireClip");
	}

	// invoked by api from outside
	public void Shoot ()
	{
		// UpdateAnimation clears isShooting every frame, so a second Shoot before that frame's
		// Update sends no second bullet, only a warning.
		if (isShooting == false) {
			SendBullet ();
		} else {
			Debug.LogWarning ("we shouldnt be shooting too fast...");
		}
		isShooting = true;
	}

	public bool isPlayerTwo ()
	{
		return isPlayerOldtimer ();
	}

	public bool isPlayerOldtimer ()
	{
		if (gameObject.name == "Oldtimer") {
			return true;
		}
		return false;
	}

	public bool isPlayerOne ()
	{
		return isPlayerCowboy ();
	}

	public bool isPlayerCowboy ()
	{
		if (gameObject.name == "Cowboy") {
			return true;
		}
		return false;
	}

	public void Die ()
	{
		Debug.LogWarning ("hit character: " + gameObject.name, gameObject);
		isDead = true;
		if (isPlayerCowboy ()) {
			EventManager.Instance.triggerEvent (EventManager.EVENT_COWBOY_WAS_SHOT_DEAD);
		} else {
			EventManager.Instance.triggerEvent (EventManager.EVENT_OLDTIMER_WAS_SHOT_DEAD);
		}
		// Both events are queued; the specific one is delivered before the generic CHARACTER_DIED
		// when the manager processes them.
		EventManager.Instance.triggerEvent (EventManager.EVENT_CHARACTER_DIED);
	}

	public void DieByZombie ()
	{
		Debug.LogWarning ("hit character: " + gameObject.name, gameObject);
		isDead = true;
		if (isPlayerCowboy ()) {
			EventManager.Instance.triggerEvent (EventManager.EVENT_COWBOY_WAS_KILLED_BY_ZOMBIE);
		} else {
			EventManager.Instance.triggerEvent (EventManager.EVENT_OLDTIMER_WAS_KILLED_BY_ZOMBIE);
		}
		EventManager.Instance.triggerEvent (EventManager.EVENT_CHARACTER_DIED);
	}

	void UpdateAnimation ()
	{
		animator.SetBool ("isFlippingHat", isFlippingHat);
		animator.SetBool ("isReady", isReady);
		animator.SetBool ("isDead", isDead);
		animator.SetBool ("isDancing", isDancing);
		animator.SetBool ("isCheering", isCheering);


		if (isShooting) {
			Debug.LogWarning ("shootin!");
			animator.SetTrigger ("shootOnce");
			// The trigger fires once; clearing the flag keeps it from firing again next frame.
			isShooting = false;
		}
	}

	public void notify (string eventType)
	{
		switch (eventType) {
			case EventManager.EVENT_COWBOY_WINS_ROUND:
			case EventManager.EVENT_COWBOY_WINS_ROUND_BECAUSE_LAST_KILL:
			case EventManager.EVENT_OLDTIMER_WINS_ROUND:
			case EventManager.EVENT_OLDTIMER_WINS_ROUND_BECAUSE_LAST_KILL:
				isCheering = true;
				break;

			case EventManager.EVENT_ROUND_TIME_OVER:
				isReady = false;
				break;
			case EventManager.EVENT_PLAYER_ONE_WINS_GAME:
				// The winner dances and is revived; the loser, if still alive, leaves the ready
				// and shooting states.
				if (isPlayerCowboy ()) {
					isDancing = true;
					isDead = false;
				} else {
					if (!isDead) {
						isShooting = false;
						isReady = false;
					}
				}
				break;

			case EventManager.EVENT_PLAYER_TWO_WINS_GAME:
				if (isPlayerTwo ()) {
					isDancing = true;
					isDead = false;
				} else {
					if (!isDead) {
						isShooting = false;
						isReady = false;
					}
				}
				break;

			case EventManager.EVENT_NEW_ROUND:
			case EventManager.EVENT_NEW_GAME:
				isCheering = false;
				isDancing = false;
				isFlippingHat = false;
				isShooting = false;
				isReady = false;
				isDead = false;
				break;

			case EventManager.EVENT_CHARACTER_DIED:
				if (!isDead) {
					isFlippingHat = false;
					isShooting = false;
					isReady = false;
					isDead = false;
				}
				break;

			case EventManager.EVENT_AUDIO_IS_MUTED:
			// Accepted with no action, although Start does not subscribe to them.
			case EventManager.EVENT_AUDIO_IS_ON:
				break;
			default:
				Debug.LogError ("Mister, unfortunately I cannot understand eventType: " + eventType);
				break;
		}
	}

	/// <summary>
	/// Sets the ready.
	/// </summary>
	public void SetReady ()
	{
		isReady = true;
		// The clip is played by another component on this object that receives the message.
		gameObject.SendMessage ("PlayRetrieveClip");
	}
}
