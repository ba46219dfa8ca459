/*
 * Each frame moves tr to target's x and keeps tr's own y; z becomes 0.
 */
using UnityEngine;

public class ObjectFollow : MonoBehaviour {
    public Transform target;

    public Transform tr;

    private void Update()
    {
        tr.position=new Vector2(target.position.x, tr.position.y);
    }
}
