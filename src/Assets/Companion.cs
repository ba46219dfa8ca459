/*
 * Moves a companion object after a target transform every frame and draws an optional laser
 * between the two. In normal play it closes 40% of the gap each frame until it is within 2 units.
 * It then snaps onto the target and stays locked there. While the player is in rage it unlocks and
 * eases toward the target plus an offset instead. Update refreshes the laser's end points, and
 * LaserAnim pulses the laser's width for as long as laserOn stays true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Companion : MonoBehaviour
{
    public float interpVelocity;
    public float minDistance;
    public float followDistance;
    public Transform target;
    public Transform tr;

    public Vector3 offset;

    Vector3 targetPos;

    float distance;

    public bool lockCompanion;
    public Player player;
    public GameManager gameManager;
    public LineRenderer laser;
    public bool laserOn;
    public bool laserAnim_On = true;

    // Start is called before the first frame update
    void Start()
    {
        laser.sortingLayerName = "Player";
        // A negative order draws the laser behind renderers with a higher order on the Player
        // sorting layer.
        laser.sortingOrder = -3;
    }

    public void LaserAnim() {
        StartCoroutine(LaserAnimCR());
    }

    IEnumerator LaserAnimCR()
    {
        // laserOn is checked only at the start of each 0.42 second cycle, so clearing it stops the
        // pulse after the current cycle ends.
        while (laserOn)
        {
            yield return new WaitForSeconds(0.07f);
            laser.startWidth = 0.4f; laser.endWidth = 0.4f;
            yield return new WaitForSeconds(0.07f);
            laser.startWidth = 0.3f; laser.endWidth = 0.3f;
            yield return new WaitForSeconds(0.07f);
            laser.startWidth = 0.2f; laser.endWidth = 0.2f;
            yield return new WaitForSeconds(0.07f);
            laser.startWidth = 0.1f; laser.endWidth = 0.1f;
            yield return new WaitForSeconds(0.07f);
            laser.startWidth = 0.2f; laser.endWidth = 0.2f;
            yield return new WaitForSeconds(0.07f);
            laser.startWidth = 0.3f; laser.endWidth = 0.3f;
        }
        yield break;
    }

    void UpdateLaser() {
        laser.SetPosition(0, tr.position );  
        laser.SetPosition(1, target.position );  
    }

    // Update is called once per frame
    void Update()
    {
        if (laserOn) 
        {
            UpdateLaser();
        }

        if (player.rage)
        {
            lockCompanion = false;
            tr.position = Vector3.Lerp(tr.position, target.position + offset, 0.08f);
        } else if (!player.rage) {
            distance = (target.position - tr.position).magnitude;
            Vector3 dir = (target.position - tr.position) ;
            // Example: a gap of 10 shrinks to 6, then 3.6, then 2.16, and at 1.296 the else branch
            // snaps and locks. Once locked, the companion stays on the target until rage clears
            // the lock.
            if (distance > 2 && !lockCompanion)
            {
                Vector3 followPosition = tr.position + dir * 0.4f;
                tr.position = followPosition;
            }
            else {
                tr.position = target.position;
                lockCompanion  = true;
            }

        }
        


    }
}
