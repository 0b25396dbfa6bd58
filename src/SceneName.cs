/*
 * Stores the active scene's name in GamePref during Awake, so it is set before any Start in the
 * loaded scene reads it.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class SceneName : MonoBehaviour {
	
	// Use this for initialization
	void Awake () {
		GamePref.sInstance.SceneName = SceneManager.GetActiveScene().name;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
