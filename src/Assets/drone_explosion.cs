/*
 * Blows up a drone when it touches a collider tagged Sheeld. The explosion particles show at once,
 * the sound plays and the sprite hides 0.1 seconds later, and the object is destroyed after a
 * further 0.5 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class drone_explosion : MonoBehaviour
{
    public GameObject explosion_particle;
    public SpriteRenderer self_sprite;
    public Collider2D self_collider;
    public AudioSource laser_boom;
    public GameObject self_drone;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collider) {
        if (collider.gameObject.CompareTag("Sheeld")) {
            ExplodeDrone(collider);
        }
    }

    void ExplodeDrone(Collider2D playerCollider) {
        StartCoroutine(explode_drone());
    }

    IEnumerator explode_drone() {
        // Disabling the collider first stops further trigger hits from starting the sequence
        // again.
        self_collider.enabled = false;
        explosion_particle.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        laser_boom.Play();
        self_sprite.enabled = false;

        yield return new WaitForSeconds(0.5f);
        Destroy(this.gameObject);
        yield break;
    }

}
