/*
 * Keeps this GameObject alive when a new scene is loaded.
 */
using UnityEngine;

public class dontdestroy : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(transform.gameObject);
    }

}
