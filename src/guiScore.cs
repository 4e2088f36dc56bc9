/*
 * Every frame writes the player's points as "Points: n" into a 2D Toolkit text mesh; Commit
 * applies the new text.
 */
using System;
using UnityEngine;

[Serializable]
public class guiScore : MonoBehaviour
{
    public running mainPlayerScript;

    public GameObject mainPlayer;

    public tk2dTextMesh textMesh;

    public virtual void Start()
    {
        mainPlayer = GameObject.Find("Player");
        // Needs an object named Player with a running component when Start runs.
        mainPlayerScript = (running)mainPlayer.GetComponent(typeof(running));
    }

    public virtual void Update()
    {
        textMesh.text = "Points: " + mainPlayerScript.points;
        textMesh.Commit();
    }

    public virtual void Main()
    {
    }
}
