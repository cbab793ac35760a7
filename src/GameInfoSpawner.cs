/*
 * Makes sure one object named GameInfo exists, which other scripts find by name. It creates one
 * from the prefab if none exists and then destroys the spawner.
 */
using System;
using UnityEngine;

[Serializable]
public class GameInfoSpawner : MonoBehaviour {

public Transform gameInfoPrefab;

public virtual void Start()
{
	if (GameObject.Find("GameInfo") == null)
	{
		Transform gameInfo = (Transform)UnityEngine.Object.Instantiate(gameInfoPrefab, transform.position, transform.rotation);
		// Renamed because Instantiate adds a "(Clone)" suffix, which would stop
		// GameObject.Find("GameInfo") from matching.
		gameInfo.name = "GameInfo";
	}
	UnityEngine.Object.Destroy(gameObject);
}

}
