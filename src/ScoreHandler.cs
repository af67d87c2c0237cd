/*
 * Counts round wins for two players from EventManager events and mirrors each count into a UI
 * Text. Once a count reaches the target, it announces game over and names the winner.
 * EVENT_NEW_GAME resets both counts.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreHandler : MonoBehaviour {

	public int roundWinsNeededToWinGame = 3;
	
	public int playerOneWins;
	public int playerTwoWins;
	public GameObject playerOneWinUI;
	public GameObject playerTwoWinUI;

	// Use this for initialization
	void Start () {
		EventManager.Instance.subscribe(this.gameObject, "EVENT_NEW_GAME");
		EventManager.Instance.subscribe(this.gameObject, "EVENT_COWBOY_WINS_ROUND");
		EventManager.Instance.subscribe(this.gameObject, "EVENT_OLDTIMER_WINS_ROUND");
	}

	void increasePlayerOneWins() {
		playerOneWins = playerOneWins + 1;
		playerOneWinUI.GetComponent<Text>().text = playerOneWins.ToString();
	}

	void increasePlayerTwoWins() {
		playerTwoWins = playerTwoWins + 1;
		playerTwoWinUI.GetComponent<Text>().text = playerTwoWins.ToString();
	}

	void checkWinner() {
		// Runs after every single increment, so an equality test catches the target; with the
		// default of 3, a player's third win fires EVENT_GAME_OVER and then that player's win
		// event, in that order.
		if (playerOneWins == roundWinsNeededToWinGame) {
			EventManager.Instance.triggerEvent("EVENT_GAME_OVER");
			EventManager.Instance.triggerEvent("EVENT_PLAYER_ONE_WINS_GAME");
		}

		if (playerTwoWins == roundWinsNeededToWinGame) {
			EventManager.Instance.triggerEvent("EVENT_GAME_OVER");
			EventManager.Instance.triggerEvent("EVENT_PLAYER_TWO_WINS_GAME");
		}
	}

	void resetPlayerWins() {
		playerOneWins = 0;
		playerTwoWins = 0;
		playerOneWinUI.GetComponent<Text>().text = playerOneWins.ToString();
		playerTwoWinUI.GetComponent<Text>().text = playerTwoWins.ToString();
	}

	void notify(string eventType) {
		switch(eventType) {
		case "EVENT_NEW_GAME":
			resetPlayerWins();
			break;
		case "EVENT_COWBOY_WINS_ROUND":
			// Cowboy round wins count for player one and Oldtimer round wins for player two.
			increasePlayerOneWins();
			checkWinner();
			break;
		case "EVENT_OLDTIMER_WINS_ROUND":
			increasePlayerTwoWins();
			checkWinner();
			break;
		default:
			Debug.LogError("Hmm, what to do with this event: " + eventType);
			break;

		}
	}
}
