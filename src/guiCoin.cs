/*
 * Every frame shows the player script's live coin count as "Coins: n" in the text mesh, and Commit
 * applies it.
 */
using System;
using UnityEngine;

[Serializable]
public class guiCoin : MonoBehaviour
{
    public running mainPlayerScript;

    public GameObject mainPlayer;

    public tk2dTextMesh textMesh;

    public int coin;

    public virtual void Start()
    {
        mainPlayer = GameObject.Find("Player");
        mainPlayerScript = (running)mainPlayer.GetComponent(typeof(running));
        // The saved coins value is read into coin here, but the display uses the player script's
        // coin field.
        coin = PlayerPrefs.GetInt("coins");
    }

    public virtual void Update()
    {
        textMesh.text = "Coins: " + mainPlayerScript.coin;
        textMesh.Commit();
    }

    public virtual void Main()
    {
    }
}
