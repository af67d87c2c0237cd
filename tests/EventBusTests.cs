/*
 * These tests check EventManager's delivery rules. The constructor builds a scene "bus" with an
 * EventManager and two Listener objects, starts it and runs one frame. It then subscribes first to
 * "A" and second to both "A" and "B". Each test triggers events, steps the loop with Frame and
 * compares what each Listener recorded, tagged with the frame it arrived in. Delivery is checked
 * frame by frame, so the number of Frame calls between a trigger and an assertion is part of each
 * rule.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in keeps one world, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Job 17: EventManager's rules on the stand-in's player loop.
/// </summary>
public class EventBusTests {

	// Records each event with the frame it arrived in; can pass an event on or unsubscribe.
	class Listener : MonoBehaviour {
		public List<string> received = new List<string> ();
		public string passOn;
		public bool unsubscribeOnNotify;

		/// <summary>
		/// Records before passing on or unsubscribing, so the event that causes either step is
		/// still logged.
		/// </summary>
		void notify (string eventType) {
			received.Add (eventType + "@" + frame);
			if (passOn != null) {
				EventManager.Instance.triggerEvent (passOn);
			}
			if (unsubscribeOnNotify) {
				EventManager.Instance.unsubscribe (gameObject, eventType);
			}
		}
	}

	/// <summary>
	/// Static because Frame is static. It keeps counting across tests and is never reset, so
	/// assertions build expected tags from its current value instead of fixed numbers.
	/// </summary>
	static int frame;
	Listener first;
	Listener second;

	public EventBusTests () {
		SceneManager.scenes["bus"] = () => {
			new GameObject ("Event manager").AddComponent<EventManager> ();
			first = new GameObject ("First").AddComponent<Listener> ();
			second = new GameObject ("Second").AddComponent<Listener> ();
		};
		Host.Start ("bus");
		// One frame runs before subscribing, so the scene's scripts have had a frame before
		// EventManager.Instance is read.
		Frame ();
		EventManager.Instance.subscribe (first.gameObject, "A");
		EventManager.Instance.subscribe (second.gameObject, "A");
		EventManager.Instance.subscribe (second.gameObject, "B");
	}

	static void Frame () {
		frame++;
		// Each step advances the host by 1/60 s, and frame stays in step with it.
		Host.Frame (1f / 60f);
	}

	[Fact]
	public void EventReachesEverySubscriberInTheFrameItWasTriggered () {
		EventManager.Instance.triggerEvent ("A");
		Frame ();
		Assert.Equal (new[] { "A@" + frame }, first.received);
		Assert.Equal (new[] { "A@" + frame }, second.received);
	}

	[Fact]
	public void EventTriggeredByAHandlerWaitsForTheNextFrame () {
		first.passOn = "B";
		EventManager.Instance.triggerEvent ("A");
		Frame ();
		// If "A" is delivered at frame n, first's handler triggers "B" during that delivery, but
		// second holds only "A@n".
		Assert.Equal (new[] { "A@" + frame }, second.received);
		Frame ();
		// One frame later second holds "A@n", then "B@n+1".
		Assert.Equal (new[] { "A@" + (frame - 1), "B@" + frame }, second.received);
	}

	[Fact]
	public void UnsubscribingWaitsForTheFramesDelivery () {
		first.unsubscribeOnNotify = true;
		EventManager.Instance.triggerEvent ("A");
		// Two "A" in the same frame: first unsubscribes while handling the first one but still
		// gets the second.
		EventManager.Instance.triggerEvent ("A");
		Frame ();
		EventManager.Instance.triggerEvent ("A");
		Frame ();
		// The third "A", triggered at n+1, no longer reaches first. Second, still subscribed, has
		// all three.
		Assert.Equal (new[] { "A@" + (frame - 1), "A@" + (frame - 1) }, first.received);
		Assert.Equal (3, second.received.Count);
	}

	[Fact]
	public void SecondEventManagerDestroysItself () {
		EventManager firstManager = EventManager.Instance;
		EventManager secondManager = new GameObject ("Second event manager").AddComponent<EventManager> ();
		Frame ();
		Assert.Same (firstManager, EventManager.Instance);
		// Assert.True with == goes through the overloaded operator, which treats a destroyed
		// object as null. Assert.Null would check only the plain reference.
		Assert.True (secondManager == null);
	}
}
