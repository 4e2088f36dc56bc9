/*
 * Each frame, writes the stored coins preference into the text mesh and commits it.
 */
using UnityEngine;

[System.Serializable]
public class guiCoinMain : MonoBehaviour {

	public running mainPlayerScript;
	public GameObject mainPlayer;
	

	public tk2dTextMesh textMesh;
	
	public void Update(){
		textMesh.text = "Coins: " + PlayerPrefs.GetInt("coins");
		
		textMesh.Commit();
	}
}
