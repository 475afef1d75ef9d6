/*
 * Pauses the game and shows two buttons when the player enters this trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class aktovaceVyhody : MonoBehaviour {
	public GameObject buton03;
	public GameObject buton04;

	private void  OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			Time.timeScale =  0;
			buton03.SetActive(true);
			buton04.SetActive(true);
		}
	}
}
