/*
 * Finds the player at Start; its only other behaviour, Reset, moves NewPlatform1 to z = 0 and
 * keeps its x and y.
 */
using System;
using UnityEngine;

[Serializable]
public class resetHit : MonoBehaviour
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

    /// <summary>
    /// Unity calls Reset in the editor when the component is added or reset from the inspector, not
    /// during play.
    /// </summary>
    public virtual void Reset()
    {
        Vector3 position = NewPlatform1.transform.position;
        position.z = 0;
        NewPlatform1.transform.position = position;
    }

    public virtual void Main()
    {
    }
}
