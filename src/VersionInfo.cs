using UnityEngine;
/// <summary>
/// Hides itself at the first new game and stops listening, so it never comes back.
/// </summary>
public class VersionInfo : MonoBehaviour
{
	
	
	void  Start()
	{
		EventManager.Instance.subscribe(base.gameObject,"EVENT_NEW_GAME");
	}
	
	void  notify( string eventType   )
	{
		EventManager.Instance.unsubscribe(base.gameObject,"EVENT_NEW_GAME");
		base.gameObject.SetActive(false);
	}
}
