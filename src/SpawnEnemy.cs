/*
 * Spawns one of up to twenty-one prefabs at spawnPoint when running broadcasts spawnEnemy with a
 * random value. The value is compared against the ascending selettore thresholds. The prefab whose
 * band, from the previous threshold up to but not including its own, holds the value is
 * instantiated with spawnPoint's position and rotation. With the default thresholds only the first
 * five bands are non-empty, each covering a fifth of [0,1). The newest instance is kept in
 * NewPlatformCopy.
 */
using UnityEngine;

[System.Serializable]
public class SpawnEnemy : MonoBehaviour {
	
	/// <summary>
	/// Thresholds must be non-decreasing for the bands to be disjoint. If one is lower than the one
	/// before it, its own band is empty and neighbouring bands can overlap, so one call may spawn
	/// more than one prefab.
	/// </summary>
	public float selettore1 = 0.2f;
	public float selettore2 = 0.4f;
	public float selettore3 = 0.6f;
	public float selettore4 = 0.8f;
	/// <summary>
	/// With defaults, the fifth band is [0.8, 1). A value of exactly 1, which Random.value can
	/// return, matches no band, because every later band is empty.
	/// </summary>
	public float selettore5 = 1;
	public float selettore6 = 1;
	public float selettore7 = 1;
	public float selettore8 = 1;
	public float selettore9 = 1;
	public float selettore10 = 1;
	public float selettore11 = 1;
	public float selettore12 = 1;
	public float selettore13 = 1;
	public float selettore14 = 1;
	public float selettore15 = 1;
	public float selettore16 = 1;
	public float selettore17 = 1;
	public float selettore18 = 1;
	public float selettore19 = 1;
	public float selettore20 = 1;
	public float selettore21 = 1;
	
	
	/// <summary>
	/// Prefab N pairs with band N. If a band is hit while its prefab is unassigned, Instantiate is
	/// given null and fails.
	/// </summary>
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

	public GameObject NewPlatform11;
	public GameObject NewPlatform12;
	public GameObject NewPlatform13;
	public GameObject NewPlatform14;
	public GameObject NewPlatform15;
	public GameObject NewPlatform16;
	public GameObject NewPlatform17;
	public GameObject NewPlatform18;
	public GameObject NewPlatform19;
	public GameObject NewPlatform20;
	public GameObject NewPlatform21;
	public GameObject spawnPoint;
	
	/// <summary>
	/// Holds the newest instance from spawnEnemy and keeps its previous value when no band matches.
	/// </summary>
	private GameObject NewPlatformCopy;
	
	/// <summary>
	/// Each if is tested on its own rather than as an else chain, and with non-decreasing
	/// thresholds at most one matches. With defaults, 0.45 fails band 2, which needs a value below
	/// 0.4, and matches band 3, [0.4, 0.6).
	/// </summary>
	public void spawnEnemy (float enemy) {
			if (enemy < selettore1){
				// Values below selettore1, negative ones included, land in this band.
				NewPlatformCopy = (GameObject)Instantiate(NewPlatform1, spawnPoint.transform.position, spawnPoint.transform.rotation);		
			}
		  if (enemy >= selettore1 && enemy < selettore2){
				NewPlatformCopy = (GameObject)Instantiate(NewPlatform2, spawnPoint.transform.position, spawnPoint.transform.rotation);
			}
			if (enemy >= selettore2 && enemy < selettore3){
				NewPlatformCopy = (GameObject)Instantiate(NewPlatform3, spawnPoint.transform.position, spawnPoint.transform.rotation);
			}
			if (enemy >= selettore3 && enemy < selettore4){
				NewPlatformCopy = (GameObject)Instantiate(NewPlatform4, spawnPoint.transform.position, spawnPoint.transform.rotation);
			}
			if (enemy >= selettore4 && enemy < selettore5){
				NewPlatformCopy = (GameObject)Instantiate(NewPlatform5, spawnPoint.transform.position, spawnPoint.transform.rotation);
			}
			// selettore6..10 default to 1 like selettore5, so this band and the later ones up to
			// selettore10 are empty with the defaults; they only fire if reconfigured in the
			// Inspector.
			if (enemy >= selettore5 && enemy < selettore6){
				NewPlatformCopy = (GameObject)Instantiate(NewPlatform6, spawnPoint.transform.position, spawnPoint.transform.rotation);
			}
			if (enemy >= selettore6 && enemy < selettore7){
				NewPlatformCopy = (GameObject)Instantiate(NewPlatform7, spawnPoint.transform.position, spawnPoint.transform.rotation);
			}
			if (enemy >= selettore7 && enemy < selettore8){
				NewPlatformCopy = (GameObject)Instantiate(NewPlatform8, spawnPoint.transform.position, spawnPoint.transform.rotation);
			}
			if (enemy >= selettore8 && enemy < selettore9){
				NewPlatformCopy = (GameObject)Instantiate(NewPlatform9, spawnPoint.transform.position, spawnPoint.transform.rotation);
			}
			if (enemy >= selettore9 && enemy < selettore10){
				NewPlatformCopy = (GameObject)Instantiate(NewPlatform10, spawnPoint.transform.position, spawnPoint.transform.rotation);
			}
			// selettore11..15 default to 1 as well, so these bands are empty too.
			if (enemy >= selettore10 && enemy < selettore11){
				NewPlatformCopy = (GameObject)Instantiate(NewPlatform11, spawnPoint.transform.position, spawnPoint.transform.rotation);
			}
			if (enemy >= selettore11 && enemy < selettore12){
				NewPlatformCopy = (GameObject)Instantiate(NewPlatform12, spawnPoint.transform.position, spawnPoint.transform.rotation);
			}
			if (enemy >= selettore12 && enemy < selettore13){
				NewPlatformCopy = (GameObject)Instantiate(NewPlatform13, spawnPoint.transform.position, spawnPoint.transform.rotation);
			}
			if (enemy >= selettore13 && enemy < selettore14){
				NewPlatformCopy = (GameObject)Instantiate(NewPlatform14, spawnPoint.transform.position, spawnPoint.transform.rotation);
			}
			if (enemy >= selettore14 && enemy < selettore15){
				NewPlatformCopy = (GameObject)Instantiate(NewPlatform15, spawnPoint.transform.position, spawnPoint.transform.rotation);
			}
			if (enemy >= selettore15 && enemy < selettore16){
				NewPlatformCopy = (GameObject)Instantiate(NewPlatform16, spawnPoint.transform.position, spawnPoint.transform.rotation);
			}
			if (enemy >= selettore16 && enemy < selettore17){
				NewPlatformCopy = (GameObject)Instantiate(NewPlatform17, spawnPoint.transform.position, spawnPoint.transform.rotation);
			}
			if (enemy >= selettore17 && enemy < selettore18){
				NewPlatformCopy = (GameObject)Instantiate(NewPlatform18, spawnPoint.transform.position, spawnPoint.transform.rotation);
			}
			if (enemy >= selettore18 && enemy < selettore19){
				NewPlatformCopy = (GameObject)Instantiate(NewPlatform19, spawnPoint.transform.position, spawnPoint.transform.rotation);
			}
			if (enemy >= selettore19 && enemy < selettore20){
				NewPlatformCopy = (GameObject)Instantiate(NewPlatform20, spawnPoint.transform.position, spawnPoint.transform.rotation);
			}
			// The last band stops below selettore21, so a value equal to it spawns nothing.
			if (enemy >= selettore20 && enemy < selettore21){
				NewPlatformCopy = (GameObject)Instantiate(NewPlatform21, spawnPoint.transform.position, spawnPoint.transform.rotation);
			}
	}
}
