/*
 * Each frame keeps this object at the player's position plus a fixed offset.
 */
using UnityEngine;

public class follover : MonoBehaviour {
	public Transform player;
	public Vector3 set;

	void Start () {
	
	}
	
	void Update () {
		transform.position = player.position + set;
	
	}
}
