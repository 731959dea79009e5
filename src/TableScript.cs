/*
 * Collisions with this object trigger no action; the handler is empty.
 */
using UnityEngine;

public class TableScript : MonoBehaviour {
	private void OnCollisionEnter(Collision other){

	}
}
