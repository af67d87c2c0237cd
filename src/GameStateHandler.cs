/*
 * Runs a two-player round loop from EventManager events, which notify maps to handlers. Once both
 * players' select events have arrived, the game enters the playing state. A character death or the
 * round timer running out ends the round: it reads both on-screen score texts and shows the
 * winner. Zombie-kill events keep a last-killer flag that settles tied scores. New-round and
 * new-game events clear the ready flags and hide the winner display again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameStateHandler : MonoBehaviour {

    public bool isPlayerOneReady = false;
    public bool isPlayerTwoReady = false;
    public GameObject audioHandler;
    public AudioClip gameplayAudioClip;
    public GameObject cowboyWinnerGameobject;
    public GameObject oldtimerWinnerGameobject;

    /// <summary>
    /// Not fixed in advance: calculateWinner points this at either the cowboy or the oldtimer
    /// winner object, and showWinner then activates it.
    /// </summary>
    public GameObject winnerGameobject;


    /// <summary>
    /// Shown or hidden by moving its z position (1000 hides it, 0 shows it); x and y are kept.
    /// </summary>
    public GameObject winnerText;

    public GameObject scoreCowboy;
    public GameObject scoreOldtimer;

    private int scoreCowboyInt;
    private int scoreOldtimerInt;

    public bool roundEndedDueTimeOver;
    public bool cowboyWasLastToKillZombie;

	// Use this for initialization
	void Start () {
        EventManager.Instance.subscribe(this.gameObject, "EVENT_PLAYER_ONE_CLICKED_SELECT");
        EventManager.Instance.subscribe(this.gameObject, "EVENT_PLAYER_TWO_CLICKED_SELECT");
        EventManager.Instance.subscribe(this.gameObject, "EVENT_CHARACTER_DIED");
        EventManager.Instance.subscribe(this.gameObject, "EVENT_NEW_ROUND");
        EventManager.Instance.subscribe(this.gameObject, "EVENT_NEW_GAME");

        EventManager.Instance.subscribe(this.gameObject, "EVENT_ROUND_TIME_OVER");
        EventManager.Instance.subscribe(this.gameObject, "EVENT_ZOMBIE_WAS_SHOT_BY_COWBOY");
        EventManager.Instance.subscribe(this.gameObject, "EVENT_ZOMBIE_WAS_SHOT_BY_OLDTIMER");

        // Starts with both winner objects inactive and the text pushed back, so no winner is
        // visible before a round ends.
        hideWinner();
    }

    void Update()
    {
        // Escape exits the built player; in the editor Application.Quit does nothing.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    public void SetPlayerOneReady()
    {
        isPlayerOneReady = true;

        // Whichever player becomes ready second triggers the switch. The flags stay true until a
        // reset, so a repeated click fires the playing event again.
        if (isPlayerTwoReady)
            changeStateToPlaying();
    }

    public void SetPlayerTwoReady()
    {
        isPlayerTwoReady = true;

        if (isPlayerOneReady)
            changeStateToPlaying();
    }

    private void hideWinner()
    {
        cowboyWinnerGameobject.SetActive(false);
        oldtimerWinnerGameobject.SetActive(false);
        winnerText.transform.position = new Vector3(winnerText.transform.position.x, winnerText.transform.position.y, 1000);
    }

    private void showWinner()
    {
        // Must run before SetActive, because it decides which object winnerGameobject refers to.
        calculateWinner();
        winnerGameobject.SetActive(true);

        winnerText.transform.position = new Vector3(winnerText.transform.position.x, winnerText.transform.position.y, 0);
    }

    public void changeStateToPlaying()
    {
        EventManager.Instance.triggerEvent("EVENT_ENTER_PLAYING_GAME_STATE");
    }

    private void calculateWinner()
    {
        Debug.Log(scoreCowboyInt);
        Debug.Log(scoreOldtimerInt);

        // On a tie, the last kill decides, and two win events are fired. For example, 3 to 3 with
        // the flag false goes to the oldtimer, as it would if no kill had set the flag.
        if (scoreCowboyInt == scoreOldtimerInt)
        {
            if(cowboyWasLastToKillZombie)
            {
                winnerGameobject = cowboyWinnerGameobject;
                EventManager.Instance.triggerEvent("EVENT_COWBOY_WINS_ROUND");
                EventManager.Instance.triggerEvent("EVENT_COWBOY_WINS_ROUND_BECAUSE_LAST_KILL");
            }
            else
            {
                winnerGameobject = oldtimerWinnerGameobject;
                EventManager.Instance.triggerEvent("EVENT_OLDTIMER_WINS_ROUND");
                EventManager.Instance.triggerEvent("EVENT_OLDTIMER_WINS_ROUND_BECAUSE_LAST_KILL");
            }
        }
        else
        {
            if(scoreCowboyInt > scoreOldtimerInt)
            {
                winnerGameobject = cowboyWinnerGameobject;
                EventManager.Instance.triggerEvent("EVENT_COWBOY_WINS_ROUND");
            }
            else
            {
                winnerGameobject = oldtimerWinnerGameobject;
                EventManager.Instance.triggerEvent("EVENT_OLDTIMER_WINS_ROUND");
            }
        }
    }

    public void changeStateToRoundEnds()
    {
        // The round-end event is fired before the scores are read and the winner is shown.
        EventManager.Instance.triggerEvent("EVENT_ENTER_STATE_ROUND_ENDS");
        Debug.Log("changing state to EVENT_ENTER_STATE_ROUND_ENDS!");

        // Scores come from the UI Text. int.Parse throws on non-numeric text, and the exception
        // would stop the method before showWinner runs.
        scoreCowboyInt = int.Parse(scoreCowboy.GetComponent<Text>().text);
        scoreOldtimerInt = int.Parse(scoreOldtimer.GetComponent<Text>().text);
        showWinner();
    }

    public void notify(string eventType)
    {
        switch (eventType)
        {
            case "EVENT_ZOMBIE_WAS_SHOT_BY_COWBOY":
                this.cowboyWasLastToKillZombie = true;
                break;

            case "EVENT_ZOMBIE_WAS_SHOT_BY_OLDTIMER":
                this.cowboyWasLastToKillZombie = false;
                break;

            case "EVENT_ROUND_TIME_OVER":
                changeStateToRoundEnds();
                break;

            case "EVENT_PLAYER_ONE_CLICKED_SELECT":
                SetPlayerOneReady();
                break;

            case "EVENT_PLAYER_TWO_CLICKED_SELECT":
                SetPlayerTwoReady();
                break;


            case "EVENT_CHARACTER_DIED":
                changeStateToRoundEnds();
                break;

            case "EVENT_NEW_ROUND":
                // This reset is the same as the new-game case below. cowboyWasLastToKillZombie is
                // not cleared here.
                roundEndedDueTimeOver = false;
                isPlayerOneReady = false;
                isPlayerTwoReady = false;
                hideWinner();
                break;

            case "EVENT_NEW_GAME":
                roundEndedDueTimeOver = false;
                isPlayerOneReady = false;
                isPlayerTwoReady = false;
                hideWinner();

                break;

            default:
                // Any event name not handled above is only logged.
                Debug.LogWarning(this.gameObject.name + " -- encountered some eventtype, but dunno what to do now");
                break;
        }
    }

}
