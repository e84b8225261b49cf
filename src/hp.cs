/*
 * Adds 2 health, with no cap, to a toucher tagged p1 or p2, then removes itself.
 */
using UnityEngine;

public class hp : MonoBehaviour {
	void OnTriggerEnter(Collider other){
		if (other.tag == "p1") {
			PlayerOneController.hpNow+=2;
		}
		if (other.tag == "p2") {
			move1.hpNow+=2;
		}
		Destroy (gameObject);
	}
}
