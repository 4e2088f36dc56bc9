/*
 * Destroys the assigned Hall object when any collider enters this trigger.
 */
using UnityEngine;

[System.Serializable]
public class DestroyHall : MonoBehaviour {
	
	public GameObject Hall;
	
	public void OnTriggerEnter (Collider collision) {
		Destroy(Hall);
	}
}
