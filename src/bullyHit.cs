/*
 * When hit, swaps this object for its secondState object and adds 100 times the saved
 * shooterMultiplier to the player's points.
 */
using System;
using UnityEngine;

[Serializable]
public class bullyHit : MonoBehaviour
{
    public GameObject secondState;

    public GameObject spawnPoint;

    public running mainPlayerScript;

    public GameObject mainPlayer;

    public virtual void Start()
    {
        mainPlayer = GameObject.Find("Player");
        mainPlayerScript = (running)mainPlayer.GetComponent(typeof(running));
    }

    public virtual void ApplyDamage()
    {
        gameObject.active = false;
        secondState.active = true;
        // A multiplier of 2 adds 200; if the key was never saved, GetInt returns 0 and no points
        // are added.
        mainPlayerScript.points = mainPlayerScript.points + 100 * PlayerPrefs.GetInt("shooterMultiplier");
    }

    public virtual void Main()
    {
    }
}
