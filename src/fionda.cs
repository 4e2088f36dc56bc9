/*
 * Counts trigger entries by objects named cane and prints the running total.
 */
using UnityEngine;

[System.Serializable]
public class fionda : MonoBehaviour {

	public int punti;
	
	public void OnTriggerEnter (Collider collision) {
		if (collision.gameObject.name == "cane"){
			punti = punti + 1;
			print (punti);
		
		}
	}
}
