/*
 * Spawns zombie prefabs at this object's position while the flag is on; notify turns it on when
 * play starts and off when a round ends. Update spawns in quick bursts separated by longer pauses.
 */
using UnityEngine;
public class ZombieSpawner : MonoBehaviour
{
	
	public GameObject zombiePrefab;
	
	public float nextSpawnTime = 0.0f;
	
	private int canFastSpawnZombiesRemaining = 3;
	
	public GameObject spawnedZombiesContainer;
	
	private bool canSpawnEnemies;
	
	void  Start()
	{
		Debug.Log( "ZombieSpawner register event listener");
		EventManager.Instance.subscribe(gameObject,"EVENT_ENTER_PLAYING_GAME_STATE");
		EventManager.Instance.subscribe(gameObject,"EVENT_ENTER_STATE_ROUND_ENDS");
		
		Random.seed = (int)System.DateTime.Now.Ticks;
	}
	
	public void  notify( string eventType   )
	{
		switch(eventType)
		{
		case "EVENT_ENTER_PLAYING_GAME_STATE":
			SetCanSpawnEnemies(true);
			break;
			
		case "EVENT_ENTER_STATE_ROUND_ENDS":
			SetCanSpawnEnemies(false);
			break;
			
		}
	}
	
	void  Update()
	{
		if( this.canSpawnEnemies && nextSpawnTime < Time.time)
		{
			
			// The delay chosen here follows the zombie spawned below. Starting from 3, four
			// zombies appear 0.15–0.3 s apart, then a 1.75–2.75 s pause follows and the counter is
			// reloaded with 3 or 4, because integer Random.Range excludes its maximum.
			if( canFastSpawnZombiesRemaining > 0)
			{
				nextSpawnTime = Time.time + Random.Range(0.15f,0.3f);
				canFastSpawnZombiesRemaining --;
			}
			else
			{
				nextSpawnTime = Time.time + Random.Range(1.75f,2.75f);
				canFastSpawnZombiesRemaining = Random.Range(3,5);
			}
			
			
			
			spawnZombie();
			
			
		}
	}
	
	
	void  spawnZombie()
	{
		// Only the vertical position is jittered, by up to 0.02 units either way.
		Vector3 spawnPosition = new Vector3(transform.position.x, transform.position.y + Random.Range(-0.02f,0.02f), transform.position.z);
		GameObject zombie = (GameObject)Instantiate(zombiePrefab, spawnPosition, Quaternion.identity);
		zombie.transform.parent = spawnedZombiesContainer.transform;
	}
	
	void  SetCanSpawnEnemies( bool flag  )
	{
		this.canSpawnEnemies = flag;
	}
}
