/*
 * Switches the rigidbody to dynamic simulation once any camera renders the object.
 */
using UnityEngine;

public class EnablePhysics : MonoBehaviour
{

    public Rigidbody2D rigbodySelf;

    void OnBecameVisible()
    {
        rigbodySelf.isKinematic = false;
    }

}
