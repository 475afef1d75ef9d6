/*
 * Spins the object about its up axis at 100 degrees per second.
 */
using UnityEngine;

public class rotace01 : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
		transform.Rotate(Vector3.up* Time.deltaTime *100);
	
	}
}
