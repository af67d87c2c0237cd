/*
 * Shows and hides the round-number text and four victory-explanation texts in response to named
 * game events. Start subscribes the game object to twelve event names and hides the round text,
 * and notify then switches on the event name. A new game sets the counter to 1, shows the
 * scoreboard and hides the instructions, and each new round increments the counter. Entering play
 * or the round-end state hides the round text again. The event that decided a round turns on one
 * explanation text, and new game, new round or game over clear them all.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIHandler : MonoBehaviour
{
	/// <summary>
	/// Set to 1 by EVENT_NEW_GAME and incremented by each EVENT_NEW_ROUND, so the round after a new
	/// game shows ROUND 2.
	/// </summary>
	public int roundNumber = 0;
	public Text roundNumberText;
	public Text victoryExplanationWinByHigherScore;
	public Text victoryExplanationWinByShotByBuddy;
	public Text victoryExplanationWinByBuddyWasEaten;
	public Text victoryExplanationWinByLastToKillAZombie;
	public GameObject ShootButtonCowboy;
	public GameObject ShootButtonOldtimer;
	public GameObject instructions;
	public GameObject ScoreBoardContainer;
	
	
	void  Start()
	{
		EventManager.Instance.subscribe(gameObject,"EVENT_ENTER_STATE_ROUND_ENDS");
		EventManager.Instance.subscribe(gameObject,"EVENT_NEW_ROUND");
		EventManager.Instance.subscribe(gameObject,"EVENT_NEW_GAME");
		EventManager.Instance.subscribe(gameObject,"EVENT_ENTER_PLAYING_GAME_STATE");
		EventManager.Instance.subscribe(gameObject,"EVENT_OLDTIMER_WAS_KILLED_BY_ZOMBIE");
		EventManager.Instance.subscribe(gameObject,"EVENT_COWBOY_WAS_KILLED_BY_ZOMBIE");
		EventManager.Instance.subscribe(gameObject,"EVENT_COWBOY_WAS_SHOT_DEAD");
		EventManager.Instance.subscribe(gameObject,"EVENT_OLDTIMER_WAS_SHOT_DEAD");
		EventManager.Instance.subscribe(gameObject,"EVENT_ROUND_TIME_OVER");
		EventManager.Instance.subscribe(gameObject,"EVENT_COWBOY_WINS_ROUND_BECAUSE_LAST_KILL");
		EventManager.Instance.subscribe(gameObject,"EVENT_OLDTIMER_WINS_ROUND_BECAUSE_LAST_KILL");
		EventManager.Instance.subscribe(gameObject,"EVENT_GAME_OVER");
		roundNumberText.enabled = false;

	}
	
	/// <summary>
	/// Used by game over, new game and new round so that no reason from an earlier round stays
	/// visible.
	/// </summary>
	void  hideVictoryExplanationTexts()
	{
		victoryExplanationWinByHigherScore.enabled = false;
		victoryExplanationWinByShotByBuddy.enabled = false;
		victoryExplanationWinByBuddyWasEaten.enabled = false;
		victoryExplanationWinByLastToKillAZombie.enabled = false;
	}
	
	void  notify( string eventType   )
	{
		
		switch(eventType)
		{
			
		case "EVENT_ROUND_TIME_OVER":
			victoryExplanationWinByHigherScore.enabled = true;
			break;
			
		case "EVENT_OLDTIMER_WAS_KILLED_BY_ZOMBIE":
		case "EVENT_COWBOY_WAS_KILLED_BY_ZOMBIE":
			
			victoryExplanationWinByBuddyWasEaten.enabled = true;
			break;
			
		case "EVENT_COWBOY_WINS_ROUND_BECAUSE_LAST_KILL":
		case "EVENT_OLDTIMER_WINS_ROUND_BECAUSE_LAST_KILL":
			// A last-kill win turns off the higher-score text that a time-over event may already
			// have enabled, so only the last-kill reason shows.
			victoryExplanationWinByHigherScore.enabled = false;
			victoryExplanationWinByLastToKillAZombie.enabled = true;
			break;
			
		case "EVENT_COWBOY_WAS_SHOT_DEAD":
		case "EVENT_OLDTIMER_WAS_SHOT_DEAD":
			victoryExplanationWinByShotByBuddy.enabled = true;
			break;
			
		case "EVENT_GAME_OVER":
			hideVictoryExplanationTexts();
			break;
			
		case "EVENT_NEW_GAME":
			roundNumber = 1;
			roundNumberText.enabled = true;
			roundNumberText.text = "ROUND " + roundNumber;
			ScoreBoardContainer.SetActive( true);
			instructions.SetActive( false);
			hideVictoryExplanationTexts();
			
			break;
			
		case "EVENT_NEW_ROUND":
			// Not reset here; only EVENT_NEW_GAME sets it back to 1.
			roundNumber ++;
			roundNumberText.enabled = true;
			roundNumberText.text = "ROUND " + roundNumber;
			hideVictoryExplanationTexts();
			
			break;
			
			
		case "EVENT_ENTER_PLAYING_GAME_STATE":
			roundNumberText.enabled = false;
			
			break;
			
			
		case "EVENT_ENTER_STATE_ROUND_ENDS":
			roundNumberText.enabled = false;
			
			
			break;
			
		default:
			// Every event subscribed in Start has a case above, so a new subscription needs a
			// matching case or it is logged here.
			Debug.LogError( "Mister, unfortunately I do not know what to do with this event type: " + eventType );
			
			break;
			
		}
		
	}
}
