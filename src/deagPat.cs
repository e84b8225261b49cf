/*
 * Grants a toucher tagged p1 or p2 the deagle weapon with 5 rounds.
 */
using UnityEngine;

public class deagPat : MonoBehaviour {
	void OnTriggerEnter(Collider other){
		if (other.tag == "p1") {
			PlayerOneController.deag =true;
			PlayerOneController.CurAmmoDeag=5;
	}
		if (other.tag == "p2") {
			move1.deag=true;
			move1.CurAmmoDeag=5;
	}
		// Any entering collider consumes the pickup.
		Destroy (gameObject);
	}
}
