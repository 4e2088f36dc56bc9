/*
 * Handles pickup of a collectible when the player's trigger broadcasts ApplyDamage to it. At start
 * it finds the object named Player and that object's running component, whose counters it updates.
 * The object's tag selects the effect. Each known tag deactivates the object, adds points, raises
 * its counter and plays a clip, and any other tag does nothing.
 */
using UnityEngine;

[System.Serializable]
public class bonusObjectGrab : MonoBehaviour {

	private GameObject NewPlatformCopy;

	private running mainPlayerScript;
	private GameObject mainPlayer;

	public AudioClip audioPanino;
	public AudioClip audioBonus;
	public AudioClip audioCoin;

	public GameObject Coin;


	public void Start () {
		mainPlayer = GameObject.Find("Player"); 
		mainPlayerScript = mainPlayer.GetComponent<running>();
	}

	public void ApplyDamage (){
		if  (this.gameObject.tag == "coin"){
			audio.clip = audioCoin;
			audio.Play();
			this.gameObject.active = false;
			mainPlayerScript.points += 100;
			// A coin also destroys the assigned Coin object, after deactivating this one.
			Destroy(Coin);
			mainPlayerScript.coin += 1;
		}
		
		if  (this.gameObject.tag == "panino"){
			audio.clip = audioPanino;
			audio.Play();
			this.gameObject.active = false;
			mainPlayerScript.points += 100;
			mainPlayerScript.panino += 1;
		
		}
		
		if  (this.gameObject.tag == "squadretta"){
			this.gameObject.active = false;
			mainPlayerScript.points += 100;
			mainPlayerScript.squadretta += 1;
			audio.clip = audioBonus;
			audio.Play();
		
		}
		
		if  (this.gameObject.tag == "matita"){
			this.gameObject.active = false;
			mainPlayerScript.points += 100;
			mainPlayerScript.matita += 1;
			audio.clip = audioBonus;
			audio.Play();
		
		}
		
		if  (this.gameObject.tag == "libro"){
			this.gameObject.active = false;
			mainPlayerScript.points += 100;
			mainPlayerScript.libro += 1;
			audio.clip = audioBonus;
			audio.Play();
		
		}
		
		if  (this.gameObject.tag == "palline"){
			this.gameObject.active = false;
			// Palline scale with the stored shooterMultiplier, so a multiplier of 3 gives 300
			// points and 60 palline. An unset key reads as 0 and gives the base 100 and 20. A
			// negative value adds nothing.
			if (PlayerPrefs.GetInt("shooterMultiplier") > 0) {
				mainPlayerScript.points += 100 * PlayerPrefs.GetInt("shooterMultiplier");
				mainPlayerScript.palline += 20 * PlayerPrefs.GetInt("shooterMultiplier");
			}
			if (PlayerPrefs.GetInt("shooterMultiplier") == 0){
				mainPlayerScript.points += 100;
				mainPlayerScript.palline += 20;
			}
			audio.clip = audioBonus;
			audio.Play();
		
		}
		
		if  (this.gameObject.tag == "penna"){
			this.gameObject.active = false;
			mainPlayerScript.points += 100;
			mainPlayerScript.penna += 1;
			audio.clip = audioBonus;
			audio.Play();
		
		}
		
		if  (this.gameObject.tag == "quaderno"){
			this.gameObject.active = false;
			mainPlayerScript.points += 100;
			mainPlayerScript.quaderno += 1;
			audio.clip = audioBonus;
			audio.Play();
		
		}
	}
}
