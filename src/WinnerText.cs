/*
 * Writes ROUND WINNER into the attached Text when a round ends and GAME WINNER at game over, and
 * clears it on a new round or new game.
 */
using UnityEngine;
using UnityEngine.UI;
public class WinnerText : MonoBehaviour
{
	
	/// <summary>
	/// Once game over sets this, later round-end events leave GAME WINNER in place until a new
	/// round or game clears it.
	/// </summary>
	public bool lockWinText = false;
	
	void  Start()
	{
		EventManager.Instance.subscribe(gameObject,"EVENT_GAME_OVER");
		EventManager.Instance.subscribe(gameObject,"EVENT_ENTER_STATE_ROUND_ENDS");
		EventManager.Instance.subscribe(gameObject,"EVENT_NEW_GAME");
		EventManager.Instance.subscribe(gameObject,"EVENT_NEW_ROUND");
		
		GetComponent<Text>().text = string.Empty;
	}
	
	void  notify( string eventType   )
	{
		switch(eventType){
			
		case "EVENT_NEW_ROUND":
			
		case "EVENT_NEW_GAME":
			GetComponent<Text>().text = string.Empty;
			lockWinText = false;
			break;
			
		case "EVENT_ENTER_STATE_ROUND_ENDS":
			
			if( ! lockWinText)
			{
				
				GetComponent<Text>().text = "ROUND WINNER";
			}
			break;

		case "EVENT_GAME_OVER":
			lockWinText = true;
			GetComponent<Text>().text = "GAME WINNER";
            break;

		default:
			
			Debug.LogError( "mrghn... eventType:" + eventType);
			break;
			
		}
	}
}
