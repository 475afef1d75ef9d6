/*
 * Each click adds 500 to the saved coin total under coinkey.
 */
using UnityEngine;

public class coinplus : MonoBehaviour {
	public void klik () 
	{
		int numberCoin = PlayerPrefs.GetInt("coinkey");
		numberCoin += 500;
		PlayerPrefs.SetInt("coinkey", numberCoin);
	}
}
