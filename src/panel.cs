/*
 * Clicking hides the assigned shop object.
 */
using UnityEngine;

public class panel : MonoBehaviour {
	public GameObject objektshop;

	public void klik () 
	{
		objektshop.SetActive(false);
	}
}
