    /*
     * Plays the touched player's hit animation, takes one hit point from them and destroys this
     * object when a trigger tagged p1 or p2 enters.
     */
    using UnityEngine;
    
    public class DamageOnContact : MonoBehaviour {
    
    static public float Health=10;
    
    void OnTriggerEnter (Collider other) {
        if (other.tag=="p2") {
            GameObject.Find("p2").animation.Play("soldierHitBack");
            move1.hpNow--;
            Destroy(gameObject);
        }
        if (other.tag=="p1") {
            GameObject.Find("p1").animation.Play("soldierHitBack");
            PlayerOneController.hpNow--;
            Destroy(gameObject);
        }
    }
    
    } 
