/*
 * Spawns one random prefab at spawnPoint the first time the object tagged Player comes within
 * PickupRange. Update checks the distance each frame and sets spawned, so it fires once. It then
 * picks one of five prefabs by the selettore band a random value falls in.
 */
using UnityEngine;

[System.Serializable]
public class spawnPart : MonoBehaviour {
	
	private GameObject GameController;
	
	private GameObject Player;
	
	public float SpinSpeed = 90f;
	public int Value = 1;
	public float PickupRange = 2f;
	public Transform PickupEffect;
	public object PickUpEffectCopy;
	public GameObject NewPlatform1;
	public GameObject NewPlatform2;
	public GameObject NewPlatform3;
	public GameObject NewPlatform4;
	public GameObject NewPlatform5;
	public float selettore1 = 0.2f;
	public float selettore2 = 0.4f;
	public float selettore3 = 0.6f;
	public float selettore4 = 0.8f;
	public float selettore5 = 1;
	public GameObject spawnPoint;
	public bool spawned = false;
	
	public void Start () {
		GameController = GameObject.FindWithTag("GameController");

		Player = GameObject.FindWithTag("Player");
	}
	
	public void Update (){
		// The Player check skips every frame if no tagged object was found at Start.
		if (Player && (Vector3.Distance (transform.position, Player.transform.position) < PickupRange) && spawned == false){
			spawned = true;
			float enemyRand = Random.value;
			if (enemyRand < selettore1){
				Instantiate(NewPlatform1, spawnPoint.transform.position, spawnPoint.transform.rotation);	
			
			}
			if (enemyRand >= selettore1 && enemyRand < selettore2){
				Instantiate(NewPlatform2, spawnPoint.transform.position, spawnPoint.transform.rotation);	
			
			}
			if (enemyRand >= selettore2 && enemyRand < selettore3){
				Instantiate(NewPlatform3, spawnPoint.transform.position, spawnPoint.transform.rotation);	
			
			}
			if (enemyRand >= selettore3 && enemyRand < selettore4){
				Instantiate(NewPlatform4, spawnPoint.transform.position, spawnPoint.transform.rotation);	
			
			}
			// With selettore5 at its default of 1, a roll of exactly 1 spawns nothing, though
			// spawned is already set.
			if (enemyRand >= selettore4 && enemyRand < selettore5){
				Instantiate(NewPlatform5, spawnPoint.transform.position, spawnPoint.transform.rotation);	
			
			}		
		}	
	}
}
