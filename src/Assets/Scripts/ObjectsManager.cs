/*
 * Destroys its own object once one child remains, polled each second.
 */
using UnityEngine;
using UnityEngine.UI;
public class ObjectsManager : MonoBehaviour {
	void Start(){
		InvokeRepeating("SelfDestruction", 1.0f, 1.0f);
	}
	void SelfDestruction(){
		if (transform.childCount == 1) {
			Destroy(gameObject);
		}
	}
}
