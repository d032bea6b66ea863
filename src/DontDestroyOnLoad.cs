/*
 * Keeps its game object across scene loads and destroys it once the scene whose build index is
 * exceptionScene loads.
 */
using UnityEngine;

public class DontDestroyOnLoad : MonoBehaviour {
	public int exceptionScene;

	// Use this for initialization
	void Awake () {
		DontDestroyOnLoad (gameObject);
	}

	void OnLevelWasLoaded(int level){
		if (level == exceptionScene) {
			Destroy(gameObject);
		}
	}
}
