/*
 * Sets the saved respawn flag, then reloads the first loaded scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class buttondeath : MonoBehaviour {
	public void klik()
	{
		PlayerPrefs.SetInt("respawn",1);

		SceneManager.LoadScene(SceneManager.GetSceneAt(0).name);
	}
}
