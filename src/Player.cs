/*
 * Handles trigger contacts for the player. On a collider tagged spawner, it draws a random value
 * and picks one of seven prefabs by the band between consecutive selettore thresholds that the
 * value falls in. It places that prefab at the scene object named SpawnPoint and sets the spawn
 * flag on the linked running script, which gates distance-based enemy spawning. A bully contact
 * plays its clip and counts the hit. Other contacts then receive an ApplyDamage broadcast, and
 * resetta contacts receive Reset instead.
 */
using UnityEngine;

[System.Serializable]
public class Player : MonoBehaviour {

	public GameObject animationPlayerMesh;
	public GameObject reflectedPlayerMesh;
	public ParticleEmitter particleSmoke;
	public GameObject mCamera;
	public float rotationSpeed = 1.0f;

	public running runningScript;
	
	public bool isDead = false;

	public AudioClip audioBully;
	public AudioClip audioOstacolo;
	
	public int bullyHit = 0;
	public int doorHit = 0;
	
	public bool mobile = false;
	
	public float selettore1;
	public float selettore2;
	public float selettore3;
	public float selettore4;
	public float selettore5;
	public float selettore6;
	public float selettore7;
	public float selettore8;
	public float selettore9;
	public float selettore10;
	public GameObject NewPlatform1;
	public GameObject NewPlatform2;
	public GameObject NewPlatform3;
	public GameObject NewPlatform4;
	public GameObject NewPlatform5;
	public GameObject NewPlatform6;
	public GameObject NewPlatform7;
	public GameObject NewPlatform8;
	public GameObject NewPlatform9;
	public GameObject NewPlatform10;	
	public GameObject spawnPoint;

	public void Start () {
		// Cached at start, but looked up again on each spawner contact, so the object currently
		// named SpawnPoint is used.
		spawnPoint = GameObject.Find("SpawnPoint");
	}
	
	public void OnTriggerEnter (Collider collision) {
		if (collision.tag == "spawner") {
			spawnPoint = GameObject.Find("SpawnPoint");
			// Random.value lies in [0,1]. With thresholds 0.2, 0.4 and 0.6, a roll of 0.5 falls in
			// the third band and spawns NewPlatform3. Adjacent equal thresholds make a band empty,
			// and only the seventh band includes its upper bound.
			float enemyRand = Random.value;
			if (enemyRand < selettore1){
				Instantiate(NewPlatform1, spawnPoint.transform.position, spawnPoint.transform.rotation);	
				runningScript.spawn = true;
			}
			if (enemyRand >= selettore1 && enemyRand < selettore2){
				Instantiate(NewPlatform2, spawnPoint.transform.position, spawnPoint.transform.rotation);	
				runningScript.spawn = true;
			}
			if (enemyRand >= selettore2 && enemyRand < selettore3){
				Instantiate(NewPlatform3, spawnPoint.transform.position, spawnPoint.transform.rotation);	
				// The third and seventh bands switch spawning in running off, and the other bands
				// switch it back on.
				runningScript.spawn = false;
			}
			if (enemyRand >= selettore3 && enemyRand < selettore4){
				Instantiate(NewPlatform4, spawnPoint.transform.position, spawnPoint.transform.rotation);	
				runningScript.spawn = true;
			}
			if (enemyRand >= selettore4 && enemyRand < selettore5){
				Instantiate(NewPlatform5, spawnPoint.transform.position, spawnPoint.transform.rotation);	
				runningScript.spawn = true;
			}	
			if (enemyRand >= selettore5 && enemyRand < selettore6){
				Instantiate(NewPlatform6, spawnPoint.transform.position, spawnPoint.transform.rotation);	
				runningScript.spawn = true;
			}
			if (enemyRand >= selettore6 && enemyRand <= selettore7){
				Instantiate(NewPlatform7, spawnPoint.transform.position, spawnPoint.transform.rotation);	
				runningScript.spawn = false;
			}
		}
		
		if (collision.tag == "porta" || collision.tag == "bully" || collision.tag == "janitor" || collision.tag == "donna" || collision.tag == "presidente" ){
			if (collision.tag == "bully") {
				audio.clip = audioBully;
				audio.Play();
				bullyHit ++;
		
			}
		}	
		
		// Every non-resetta collider, spawner and bully included, gets ApplyDamage; objects
		// without a receiver are ignored.
		if (collision.tag != "resetta"){
			collision.BroadcastMessage("ApplyDamage", SendMessageOptions.DontRequireReceiver);
		}
		
		if (collision.tag == "resetta"){
			collision.BroadcastMessage("Reset", SendMessageOptions.DontRequireReceiver);
		}
	}
}
