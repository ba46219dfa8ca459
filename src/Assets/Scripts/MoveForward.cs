/*
 * Moves an object along x in real time, but only while the game runs faster than normal speed.
 */
using UnityEngine;

public class MoveForward : MonoBehaviour
{
    public Transform trMovingObj;
    public float objMovement = 0.1f;

    void Update()
    { 
        if (Time.timeScale > 1)
        {
            // objMovement is scaled to 60 frames a second, e.g. 0.1 gives 6 units a second.
            trMovingObj.position = new Vector2(trMovingObj.position.x + objMovement * Time.unscaledDeltaTime * 60, trMovingObj.position.y);
        }
    }
}
