/*
 * Provides a scene-wide publish/subscribe hub keyed by event name strings, reached through a
 * static Instance set in Awake. triggerEvent only appends to a queue. In LateUpdate the queued
 * events move to a second list, and each is delivered by SendMessage("notify", eventType) to every
 * GameObject subscribed to that type, so subscribers need a notify(string) method. Events raised
 * by handlers during delivery land in the first queue and wait for the next LateUpdate.
 * Unsubscriptions are also queued and are applied only after delivery.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EventManager : MonoBehaviour
{
	/// <summary>
	/// Stays null until an EventManager's Awake runs; callers reading Instance before that get
	/// null.
	/// </summary>
	private static EventManager instance = null;

	// Required methods needed by scripts trying to access the Singleton
	public static EventManager Instance {
		get {	
			return instance;
		}
	}

	/// <summary>
	/// Receivers of the various events
	/// </summary>
	public Hashtable subscriptions;
	public EventManager ()
	{
		// constructor
	}

	/// <summary>
	/// Goes up on each subscribe call and down on each processed unsubscribe, so a duplicate
	/// subscription counts twice.
	/// </summary>
	public int subscribercount;

	public List<string> currentEvents;
	/// <summary>
	/// Holds the snapshot being delivered in the current LateUpdate; it is kept apart so that
	/// handlers raising events do not change the list being iterated.
	/// </summary>
	public List<string> goThroughEvents;
	public List<UnsubscribeRequest> unsubscribeRequests;

	// Game logic
	public const string EVENT_PLAYER_ONE_CLICKED_SELECT = "EVENT_PLAYER_ONE_CLICKED_SELECT";
	public const string EVENT_PLAYER_TWO_CLICKED_SELECT = "EVENT_PLAYER_TWO_CLICKED_SELECT";
	public const string EVENT_ENTER_PLAYING_GAME_STATE = "EVENT_ENTER_PLAYING_GAME_STATE";
	public const string EVENT_PLAYER_ONE_CLICKED_SHOOT = "EVENT_PLAYER_ONE_CLICKED_SHOOT";
	public const string EVENT_PLAYER_TWO_CLICKED_SHOOT = "EVENT_PLAYER_TWO_CLICKED_SHOOT";
	public const string EVENT_SHOOTING_DONE_COWBOY = "EVENT_SHOOTING_DONE_COWBOY";
	public const string EVENT_SHOOTING_DONE_OLDTIMER = "EVENT_SHOOTING_DONE_OLDTIMER";
	public const string EVENT_CHARACTER_DIED = "EVENT_CHARACTER_DIED";
	public const string EVENT_COWBOY_WAS_SHOT_DEAD = "EVENT_COWBOY_WAS_SHOT_DEAD";
	public const string EVENT_OLDTIMER_WAS_SHOT_DEAD = "EVENT_OLDTIMER_WAS_SHOT_DEAD";
	public const string EVENT_COWBOY_WAS_KILLED_BY_ZOMBIE = "EVENT_COWBOY_WAS_KILLED_BY_ZOMBIE";
	public const string EVENT_OLDTIMER_WAS_KILLED_BY_ZOMBIE = "EVENT_OLDTIMER_WAS_KILLED_BY_ZOMBIE";
	public const string EVENT_COWBOY_WINS_ROUND = "EVENT_COWBOY_WINS_ROUND";
	public const string EVENT_OLDTIMER_WINS_ROUND = "EVENT_OLDTIMER_WINS_ROUND";
	public const string EVENT_ENTER_STATE_ROUND_ENDS = "EVENT_ENTER_STATE_ROUND_ENDS";
	public const string EVENT_ZOMBIE_WAS_SHOT_BY_COWBOY = "EVENT_ZOMBIE_WAS_SHOT_BY_COWBOY";
	public const string EVENT_ZOMBIE_WAS_SHOT_BY_OLDTIMER = "EVENT_ZOMBIE_WAS_SHOT_BY_OLDTIMER";

	public const string EVENT_NEW_ROUND = "EVENT_NEW_ROUND";
	public const string EVENT_GAME_OVER = "EVENT_GAME_OVER";
	public const string EVENT_NEW_GAME = "EVENT_NEW_GAME";
	public const string EVENT_CLICKED_BUTTON = "EVENT_CLICKED_BUTTON";
	public const string EVENT_PLAYER_ONE_WINS_GAME = "EVENT_PLAYER_ONE_WINS_GAME";
	public const string EVENT_PLAYER_TWO_WINS_GAME = "EVENT_PLAYER_TWO_WINS_GAME";
	public const string EVENT_ROUND_TIME_OVER = "EVENT_ROUND_TIME_OVER";
	public const string EVENT_OLDTIMER_WINS_ROUND_BECAUSE_LAST_KILL = "EVENT_OLDTIMER_WINS_ROUND_BECAUSE_LAST_KILL";
	public const string EVENT_COWBOY_WINS_ROUND_BECAUSE_LAST_KILL = "EVENT_COWBOY_WINS_ROUND_BECAUSE_LAST_KILL";
	public const string EVENT_TOGGLE_AUDIO = "EVENT_TOGGLE_AUDIO";
	public const string EVENT_MUTE_AUDIO = "EVENT_MUTE_AUDIO";
	public const string EVENT_AUDIO_IS_ON = "EVENT_AUDIO_IS_ON";
	public const string EVENT_AUDIO_IS_MUTED = "EVENT_AUDIO_IS_MUTED";

	// Use this for initialization
	void Awake ()
	{

		// Remove duplicates
		if (instance != null && instance != this) {
			// A second manager removes its whole GameObject, so the first instance keeps its
			// queues and subscriptions.
			Destroy (this.gameObject);
			return;
		}

		// Save this instance
		instance = this;

		// init queues: all event handlers in "currentEvents" will be handled in LateUpdate()
		currentEvents = new List<string> ();
		goThroughEvents = new List<string> ();
		unsubscribeRequests = new List<UnsubscribeRequest>();
		subscriptions = new Hashtable ();
	}

	/// <summary>
	/// Queues an unsubscription that is carried out at the end of LateUpdate()
	/// </summary>
	/// <param name="unsubscriber">Unsubscriber.</param>
	/// <param name="eventType">Event type.</param>
	public void unsubscribe (GameObject unsubscriber, string eventType)
	{
		// The request is only recorded here; handleUnsubscriptions applies it after the frame's
		// events are delivered.
		UnsubscribeRequest newrequest = new UnsubscribeRequest ();
		newrequest.setEventType(eventType);
		newrequest.setUnsubscriber(unsubscriber);
		unsubscribeRequests.Add(newrequest);
	}

	public void unsubscribeFromTheList (GameObject subscriber, string eventType)
	{
		if (subscriptions == null) {
			Debug.LogError ("pardon me sir, but the 'subscriptions' absolutely cannot be null");
		}
		Subscription subscription = (Subscription)subscriptions [eventType];
		if (subscription == null) {
			subscription = new Subscription ();
			subscriptions [eventType] = subscription;
		}
		subscription.RemoveSubscriber (subscriber);
		subscribercount--;
	}

	public void subscribe (GameObject subscriber, string eventType)
	{
		if (subscriptions == null) {
			Debug.LogError ("pardon me sir, but the 'subscriptions' absolutely cannot be null");
		}
		Subscription subscription = (Subscription)subscriptions [eventType];
		if (subscription == null) {
			subscription = new Subscription ();
			subscriptions [eventType] = subscription;
		}
		// The list allows duplicates: subscribing twice to one type delivers that event twice.
		subscription.AddSubscriber (subscriber);
		subscribercount++;
	}

	public void addToEventQueue(string eventType) {
		currentEvents.Add (eventType);
	}

	void LateUpdate ()
	{
		// Example: with A and B queued, both move to goThroughEvents; an event C raised while A is
		// delivered goes into currentEvents and is handled in the next LateUpdate.
		foreach (string s in currentEvents) {
			goThroughEvents.Add(s);
		}
		currentEvents.Clear ();

		processEvents ();

		// Runs after processEvents so that requests made inside notify handlers take effect only
		// once delivery has finished.
		handleUnsubscriptions ();
	}

/// <summary>
/// Unsubscribing is deferred until the events of the frame have been processed.
/// </summary>
	public void handleUnsubscriptions ()
	{
		if (unsubscribeRequests != null) {
			foreach(UnsubscribeRequest request in unsubscribeRequests) {
				unsubscribeFromTheList(request.unsubscriber, request.eventType);
			}
			unsubscribeRequests.Clear();
		} else {
			Debug.LogWarning("'unsubscribeRequests' was null. wierd");
		}
	}

	public void processEvents ()
	{
		foreach (string s in goThroughEvents) {
			processEvent (s);
		}

		goThroughEvents.Clear ();
	}

	/// <summary>
	/// The sender argument is ignored, and the event is queued like any other.
	/// </summary>
	public void triggerEvent (string eventType, GameObject whoTriggered)
	{
		triggerEvent (eventType);
	}

	public void triggerEvent (string eventType)
	{
		addToEventQueue (eventType);
	}

	public void processEvent (string eventType)
	{
		if (subscriptions == null) {
			Debug.LogWarning ("Pardon me, but 'subscriptions' was null. EventType is: " + eventType);
			return;
		}
		Subscription subscription = (Subscription)subscriptions [eventType];
		if (subscription != null) {
			foreach (GameObject subscriber in subscription.subscribers) {
				// A destroyed GameObject compares equal to null in Unity, so subscribers destroyed
				// without unsubscribing are skipped here.
				if (subscriber == null) {
					Debug.LogWarning("subscriber has vanished somewhere... we should add 'unsubscribe' method too");
				} else {
					// SendMessage calls notify on every component of the subscriber that defines
					// it, passing the event name.
					subscriber.SendMessage ("notify", eventType);
				}
			}
		} else {
			Debug.LogWarning ("Sir, I believe triggering this type of events is useless, since nobody is listening. Event type:" + eventType);
		}
	}
}

/// <summary>
/// Holds one queued unsubscription until handleUnsubscriptions consumes it.
/// </summary>
public class UnsubscribeRequest {
	public UnsubscribeRequest() {
	
	}
	public string eventType;
	public GameObject unsubscriber;
	public void setEventType(string eventType) {
		this.eventType = eventType;
	}
	public void setUnsubscriber(GameObject unsubscriber) {
		this.unsubscriber = unsubscriber;
	}
}

/// <summary>
/// Holds the subscriber list for one event type; the list is created on the first AddSubscriber
/// call.
/// </summary>
public class Subscription
{
	public List<GameObject> subscribers;
	public List<GameObject> unsubscribers;
	public string eventType;

	public Subscription ()
	{
	}

	public void AddSubscriber (GameObject subscriber)
	{
		if (subscribers == null) {
			subscribers = new List<GameObject> ();
		}

		subscribers.Add (subscriber);
	}

	public void PrepareRemoveSubscriber (GameObject subscriber)
	{ 
		unsubscribers.Add (subscriber);
	}

	public void RemoveSubscriber (GameObject unsubscriber)
	{
		// List.Remove drops only the first match, so one of two duplicate subscriptions remains.
		subscribers.Remove (unsubscriber);
	}
}
