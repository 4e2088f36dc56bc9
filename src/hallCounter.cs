/*
 * Counts a hall once when the player comes within PickupRange: adds one to halls and 250 to
 * points, and lowers the player script's posizioneSpawn toward 10 as halls rise.
 */
using System;
using UnityEngine;

[Serializable]
public class hallCounter : MonoBehaviour
{
    private GameObject GameController;

    private GameObject Player;

    public float SpinSpeed;

    public int Value;

    public float PickupRange;

    public GameObject spawnPoint;

    public bool spawned;

    public running mainPlayerScript;

    public GameObject mainPlayer;

    public virtual void Start()
    {
        mainPlayer = GameObject.Find("Player");
        mainPlayerScript = (running)mainPlayer.GetComponent(typeof(running));
    }

    public virtual void Update()
    {
        // Unity's null check also stops counting once the Player object has been destroyed.
        if (!mainPlayer)
        {
            return;
        }

        if (Vector3.Distance(transform.position, mainPlayer.transform.position) >= PickupRange)
        {
            return;
        }

        // spawned stays true afterwards, so each counter adds only once.
        if (!spawned)
        {
            spawned = true;
            mainPlayerScript.halls = mainPlayerScript.halls + 1;
            mainPlayerScript.points = mainPlayerScript.points + 250;
            // While posizioneSpawn is above 10 and halls is below 70, posizioneSpawn becomes 80 −
            // halls: halls 30 gives 50, halls 69 gives 11. From 70 halls on it is pinned at 10.
            if (!(mainPlayerScript.posizioneSpawn <= 10) && mainPlayerScript.halls < 70)
            {
                mainPlayerScript.posizioneSpawn = 80 - mainPlayerScript.halls;
            }

            if (mainPlayerScript.halls >= 70)
            {
                mainPlayerScript.posizioneSpawn = 10;
            }
        }
    }

    public virtual void Main()
    {
    }

    public hallCounter()
    {
        SpinSpeed = 90f;
        Value = 1;
        PickupRange = 2f;
    }
}
