/*
 * Grants a toucher tagged p1 or p2 the automat weapon with 30 rounds.
 */
using UnityEngine;

public class autoPat : MonoBehaviour {
	void OnTriggerEnter(Collider other){
		if (other.tag == "p1") {
			PlayerOneController.auto=true;
			PlayerOneController.CurAmmoAut=30;
	}

		if (other.tag == "p2") {
		move1.auto=true;
		move1.CurAmmoAut=30;
	}
		// Any entering collider consumes the pickup.
		Destroy (gameObject);
	}
}
