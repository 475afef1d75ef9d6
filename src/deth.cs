/*
 * Death zone that, on player contact, either pauses the game with respawn buttons or reloads the
 * scene, depending on respawnboolkey.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class deth : MonoBehaviour {
	public GameObject button01;
	public GameObject button02;
	

	void Start () {
	}
	
	void Update () {
		
	}

	private void  OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{ 
			int numb = PlayerPrefs.GetInt("respawnboolkey");
			// The paid offer appears only while respawnboolkey is 1, which playscript.clik sets
			// and respawnTrigger.klik clears.
			if(numb == 1){
			Time.timeScale = 0;
			button01.SetActive(true);
			button02.SetActive(true);
			// Setting respawn to 1 starts the countdown in respawnbotton.
			PlayerPrefs.SetInt("respawn", 1);
			PlayerPrefs.SetInt("respawn02", 1);
			}
			else{
				SceneManager.LoadScene(SceneManager.GetSceneAt(0).name);
			}
		}
	}
}
