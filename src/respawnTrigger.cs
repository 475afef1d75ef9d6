/*
 * Paid respawn. As the player passes, the trigger moves to scena plus zmnena. klik spends 100
 * coins to place the player at scena minus zmnena, set the velocity, hide the death buttons and
 * resume time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class respawnTrigger : MonoBehaviour {
	public GameObject button01;
	public GameObject button02;
	public Vector3 zmnena;
	public Transform scena;
	public Vector3 rspawn;
	public GameObject playr;
	public Vector3 rychlost;
	public Rigidbody player;

	void Start () {
	
	}
	
	void Update () {
	
	}

	private void  OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{ 
			transform.position = scena.position + zmnena;
		}
	}

	public void klik()
	{
		int numberCoin = PlayerPrefs.GetInt("coinkey");
		
		// The balance must be at least 100; with fewer coins, the click does nothing and the game
		// stays paused.
		if(numberCoin > 99){numberCoin = numberCoin -100;
		
		PlayerPrefs.SetInt("coinkey", numberCoin);
			rspawn = scena.position - zmnena;
			playr.transform.position = rspawn;
			player.velocity = rychlost;
			button01.SetActive(false);
			button02.SetActive(false);
			PlayerPrefs.SetInt("respawn", 0);
			Time.timeScale = 1;
			// Clearing this makes the next death reload the scene instead of offering another
			// respawn.
			PlayerPrefs.SetInt("respawnboolkey", 0);
		}
	}
}
