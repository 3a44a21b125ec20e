/*
 * Spawns enemyPrefab at a randomly chosen spawn point whenever a countdown runs out. After each
 * spawn the countdown resets to a random time between 1 and capTime, and reaching ten spawns
 * shortens capTime by half a second.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpawnigEnemis : MonoBehaviour
{
    public GameObject enemyPrefab;

    public List<Transform> EnemisSpawnPoint;


    public float timer;
    public int timesSpawned;
    public float capTime;

	void Start()
    {
        timer = Random.Range(1f, capTime);
    }

    void Update()
    {
        timer -= Time.deltaTime;

        if(timer < 0)
        {
            SpawnEnemy();
            timer = Random.Range(1f, capTime);
		}
    }

    void SpawnEnemy()
    {
        int index = Random.Range(0, EnemisSpawnPoint.Count);

        foreach (Transform t in EnemisSpawnPoint) { 
            if(EnemisSpawnPoint.IndexOf(t) == index)
            {
				Instantiate(enemyPrefab, t.position, t.rotation);
                timesSpawned++;
                break;
			}
        }

        // The test is for equality, so capTime is cut once, on the call that ends with the tenth
        // spawn.
        if(timesSpawned == 10)
        {
            capTime -= 0.5f;
        }
    }
}
