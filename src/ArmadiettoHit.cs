/*
 * When hit, spawns a copy of NewPlatform1 at spawnPoint, hides this object, plays its clip and
 * adds 200 times the saved shooterMultiplier to the player's points.
 */
using System;
using UnityEngine;

[Serializable]
public class ArmadiettoHit : MonoBehaviour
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
        // PlayClipAtPoint uses a temporary source, so the clip still plays even though this object
        // was just deactivated.
        AudioSource.PlayClipAtPoint(audio.clip, transform.position);
        mainPlayerScript.points = mainPlayerScript.points + 200 * PlayerPrefs.GetInt("shooterMultiplier");
    }

    public virtual void Main()
    {
    }
}
