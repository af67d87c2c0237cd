/*
 * Hides its game object on the first new-game event it is notified of.
 */
using UnityEngine;
public class VersionInfo : MonoBehaviour
{
	
	
	void  Start()
	{
		EventManager.Instance.subscribe(gameObject,"EVENT_NEW_GAME");
	}
	
	void  notify( string eventType   )
	{
		EventManager.Instance.unsubscribe(gameObject,"EVENT_NEW_GAME");
		gameObject.SetActive(false);
	}
}
