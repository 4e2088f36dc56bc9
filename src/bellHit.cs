/*
 * When hit, spawns a copy of NewPlatform1 at spawnPoint, plays this object's own AudioSource and
 * adds 300 times the saved shooterMultiplier to the player's points.
 */
using System;
using UnityEngine;

[Serializable]
public class bellHit : MonoBehaviour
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
        audio.Play();
        // This object stays active, so each further ApplyDamage call spawns another copy and
        // scores again.
        mainPlayerScript.points = mainPlayerScript.points + 300 * PlayerPrefs.GetInt("shooterMultiplier");
    }

    public virtual void Main()
    {
    }
}
