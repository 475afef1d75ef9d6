/*
 * Each frame reads the saved best score, which is 0 if it was never stored, and shows it rounded
 * to a whole number.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class bestscore : MonoBehaviour {
	public Text text;
	public float bestskore;
	void Start () {
	
	}
	
	void Update () {
		bestskore = PlayerPrefs.GetFloat("bestscore");
		text.text = bestskore.ToString("0");
	}
}
