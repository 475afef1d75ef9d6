/*
 * Each frame shows the saved coin total, with a leading space, in a UI text.
 */
using UnityEngine;
using UnityEngine.UI;


public class cointext : MonoBehaviour {
	public Text text;
	public int coin;

	void Start () {
	
	}
	
	void Update () {
		coin =PlayerPrefs.GetInt("coinkey");
		text.text = " " + coin;
	
	}
}
