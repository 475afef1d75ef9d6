/*
 * When the player touches this coin, the saved coin total rises by one and the coin object is
 * hidden.
 */
using UnityEngine;

public class coinscript : MonoBehaviour {
	
	public int coin;
	public GameObject coinobjekt;

	void Start () {
	
	}
	
	void Update () {
	
	}

	private void  OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{ 
			// A missing key reads as 0, so the first coin stores 1.
			coin =PlayerPrefs.GetInt("coinkey");
			coin = coin + 1;
			PlayerPrefs.SetInt("coinkey", coin);
			coinobjekt.SetActive(false);
		}
	}
}
