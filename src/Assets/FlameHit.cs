/*
 * Grants the player's drone-hit reward when this trigger touches a collider tagged Drone.
 */
using UnityEngine;

public class FlameHit : MonoBehaviour
{
    public Player player;
    

    void OnTriggerEnter2D(Collider2D collider) {
        if (collider.gameObject.CompareTag("Drone")) {
            FlameHitReward(collider);
        }
    }

    void FlameHitReward(Collider2D droneCollider) {
        player.HitDroneReward();
    }
}
