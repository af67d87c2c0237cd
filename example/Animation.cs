// The animation assets' part, played by the host: states and animation events that the engine's
// clips would give. No art: only the timing of each clip.
using UnityEngine;

/// <summary>
/// Idle, "aiming" while ready, "shoot" from the shootOnce trigger until the shot clip ends, "dead";
/// the end of the hat flip sends EventAnimation("flippedHat").
/// </summary>
public class CharacterAnimation : MonoBehaviour {

	public float shotClipLength = 0.5f;
	public float hatFlipClipLength = 1f;

	Animator animator;
	float shotEnds;
	float hatFlipEnds;

	void Start () {
		animator = GetComponent<Animator> ();
	}

	void Update () {
		if (animator.GetBool ("shootOnce")) {
			animator.ResetTrigger ("shootOnce");
			shotEnds = Time.time + shotClipLength;
		}
		if (!animator.GetBool ("isFlippingHat")) {
			hatFlipEnds = 0;
		} else if (hatFlipEnds == 0) {
			hatFlipEnds = Time.time + hatFlipClipLength;
		} else if (Time.time >= hatFlipEnds) {
			hatFlipEnds = 0;
			gameObject.SendMessage ("EventAnimation", "flippedHat");
		}

		if (animator.GetBool ("isDead")) {
			animator.Play ("dead");
		} else if (Time.time < shotEnds) {
			animator.Play ("shoot");
		} else if (animator.GetBool ("isReady")) {
			animator.Play ("aiming");
		} else {
			animator.Play ("idle");
		}
	}
}

/// <summary>
/// A zombie rises from the ground; the end of the rise sends SetReady.
/// </summary>
public class ZombieAnimation : MonoBehaviour {

	public float riseClipLength = 1f;

	float riseEnds;
	bool hasRisen;

	void Start () {
		riseEnds = Time.time + riseClipLength;
	}

	void Update () {
		if (!hasRisen && Time.time >= riseEnds) {
			hasRisen = true;
			gameObject.SendMessage ("SetReady");
		}
	}
}
