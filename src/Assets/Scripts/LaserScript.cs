/*
 * Drifts a sprite sideways at a steady rate while bobbing it on a sine wave, and swaps it between
 * on and off images every interval seconds. All of this runs only while Time.timeScale is above 1.
 */
using UnityEngine;

public class LaserScript : MonoBehaviour
{
    public Sprite laserOnSprite;
    public Sprite laserOffSprite;
    public float rotationSpeed;
    public float movement;
    private float timeUntilNextToggle;
    public SpriteRenderer spriteRenderer;
    public Transform tr;
    public float interval = 0.5f;
    public float floatSpan = 2f;
    public float speed = 1f;

    private bool isLaserOn = true;

    void Start()
    {
        timeUntilNextToggle = interval;
    }

    void Update()
    {
        if (Time.timeScale > 1f)
        {
            // Each step is scaled by unscaledDeltaTime × 60, so one step covers 1/60 s. With
            // movement 1 that is 0.1 units per step, or 6 units per second. With floatSpan 2 the
            // vertical step is at most 0.2 units.
            tr.position = new Vector2(tr.position.x + movement / 10 * Time.unscaledDeltaTime * 60, tr.position.y + Mathf.Sin(Time.time * speed) * floatSpan / 10 * Time.unscaledDeltaTime * 60);
            // The toggle timer uses scaled time, so at timeScale 2 a 0.5 s interval passes in 0.25
            // real seconds.
            timeUntilNextToggle -= Time.deltaTime;

            if (timeUntilNextToggle <= 0)
            {
                // Toggle the laser on/off state
                isLaserOn = !isLaserOn;

                // Set the appropriate sprite based on the current laser state
                if (isLaserOn)
                {
                    spriteRenderer.sprite = laserOnSprite;

                }
                else
                {
                    spriteRenderer.sprite = laserOffSprite;

                }

                // Reset the timer
                timeUntilNextToggle = interval;
            }
        }
    }
}
