/*
 * Countdown for the respawn offer. While the saved respawn flag is 1, the slider shows
 * casovacintset minus the unscaled seconds since this object started, and the scene reloads once
 * that value drops below zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class respawnbotton : MonoBehaviour {
public GameObject button01;
public GameObject button02;
public float  casovacintset;
public float casovacint;
 public float starttime;
 public float  time ;
	public Slider sliderbar;

	void Start () {
		starttime = Time.unscaledTime;
	}
	
	void Update () {
		int numb = PlayerPrefs.GetInt("respawn");
		int numb2 = PlayerPrefs.GetInt("respawn02");
		if(numb2 == 1)
		{PlayerPrefs.SetInt("respawn02", 1);
		}
		if(numb == 1){
			// Unscaled time keeps running while timeScale is 0; it is measured from this object's
			// Start, so casovacintset 5 with 2 s elapsed shows 3.
			time = Time.unscaledTime - starttime;
			casovacint = casovacintset -time ;
			sliderbar.value = casovacint;
			if(casovacint < 0 )
			{
				// Clearing the flag before the reload keeps the countdown from firing in the
				// reloaded scene.
				PlayerPrefs.SetInt("respawn", 0);
				SceneManager.LoadScene(SceneManager.GetSceneAt(0).name);
			
			}	
		}

	
	}
}
