/*
 * While the game manager's magnet flag is on, coins tagged Coins or CoinsBig that enter this
 * trigger are added to a list. Each frame, every listed coin moves toward target at coinSpeed
 * units per second.
 */
using System.Collections.Generic;
using UnityEngine;

public class Magnet : MonoBehaviour
{
    public Transform target;
    public List<GameObject> coins;
    public float coinSpeed = 70f;
    public GameManager gameManager;

    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (gameManager.magnet_on)
        {
            if (collider.gameObject.tag == "Coins" || collider.gameObject.tag == "CoinsBig")
            {
                coins.Add(collider.gameObject);
            }
        }
    }

    private void Update()
    {
        if (gameManager.magnet_on)
        {
            foreach (var c in coins)
            {
                // Destroyed coins compare equal to null under Unity's equality overload, so they
                // are skipped.
                if (c != null)
                    c.transform.position = Vector2.MoveTowards(c.transform.position, target.position, coinSpeed * Time.deltaTime);
            }
        }
    }
}
