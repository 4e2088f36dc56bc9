/*
 * When hit, spawns a copy of NewPlatform1 at spawnPoint, replaces this object with secondState and
 * adds 100 times the saved shooterMultiplier to the player's points.
 */
using System;
using UnityEngine;

[Serializable]
public class doorHit : MonoBehaviour
{
    public GameObject secondState;

    public GameObject NewPlatform1;

    public GameObject spawnPoint;

    private GameObject NewPlatformCopy;

    public running mainPlayerScript;

    public GameObject mainPlayer;

    public virtual void Start()
    {
        mainPlayer = GameObject.Find("Player");
        mainPlayerScript = (running)mainPlayer.GetComponent(typeof(running));
    }

    public virtual void ApplyDamage()
    {
        NewPlatformCopy = (GameObject)Instantiate(NewPlatform1, spawnPoint.transform.position, spawnPoint.transform.rotation);
        gameObject.active = false;
        secondState.active = true;
        // With a multiplier of 4 this adds 400; an unsaved key reads as 0 and adds nothing.
        mainPlayerScript.points = mainPlayerScript.points + 100 * PlayerPrefs.GetInt("shooterMultiplier");
    }

    public virtual void Main()
    {
    }
}
