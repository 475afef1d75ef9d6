/*
 * Clicking opens a fixed store page address through Application.OpenURL.
 */
using UnityEngine;

public class aktivacefull : MonoBehaviour {
	public void klik () {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.theorbfullversion");
	}
    
}
