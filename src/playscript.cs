/*
 * Keeps the game paused from scene start until the play button, which resumes time, hides the
 * start UI and turns on the paid respawn offer.
 */
using UnityEngine;

public class playscript : MonoBehaviour {

	public GameObject buton;
	public GameObject panel;
	public GameObject coinbotton;
	void Start () {
		Time.timeScale = 0;
	}

	public void clik()
	{
		Time.timeScale = 1;
		buton.SetActive(false);
		panel.SetActive (false);
		coinbotton.SetActive (false);
		PlayerPrefs.SetInt("respawnboolkey",1);
	}
}
