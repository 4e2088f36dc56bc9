/*
 * Every frame maps the player's halls count to a rank title and shows it as "Rank:" followed by
 * the title in the text mesh.
 */
using System;
using UnityEngine;

[Serializable]
public class guiRank : MonoBehaviour
{
    public running mainPlayerScript;

    public GameObject mainPlayer;

    public string abilita;

    public tk2dTextMesh textMesh;

    public virtual void Start()
    {
        mainPlayer = GameObject.Find("Player");
        mainPlayerScript = (running)mainPlayer.GetComponent(typeof(running));
    }

    public virtual void Update()
    {
        // The ranges do not overlap and together cover every int, so exactly one branch sets
        // abilita each frame; counts of 20 or less, including negatives, give New Kid.
        if (mainPlayerScript.halls <= 20)
        {
            abilita = "New Kid";
        }

        if (mainPlayerScript.halls > 20 && mainPlayerScript.halls <= 50)
        {
            abilita = "Hall Runner";
        }

        if (mainPlayerScript.halls > 50 && mainPlayerScript.halls <= 100)
        {
            abilita = "Hall Racer";
        }

        if (mainPlayerScript.halls > 100 && mainPlayerScript.halls <= 150)
        {
            abilita = "Hall Renegade";
        }

        if (mainPlayerScript.halls > 150 && mainPlayerScript.halls <= 250)
        {
            abilita = "Hall Ace";
        }

        if (mainPlayerScript.halls > 250 && mainPlayerScript.halls <= 500)
        {
            abilita = "Hall Double Ace";
        }

        if (mainPlayerScript.halls > 500 && mainPlayerScript.halls <= 750)
        {
            abilita = "Hall Triple Ace";
        }

        if (mainPlayerScript.halls > 750 && mainPlayerScript.halls <= 1000)
        {
            abilita = "Hall King";
        }

        // Each range includes its upper bound: 50 is Hall Runner, 51 is Hall Racer, 1000 is Hall
        // King and 1001 is Golden Hall Guru.
        if (mainPlayerScript.halls > 1000)
        {
            abilita = "Golden Hall Guru";
        }

        // No space is inserted after the colon.
        textMesh.text = "Rank:" + abilita;
        textMesh.Commit();
    }

    public virtual void Main()
    {
    }
}
