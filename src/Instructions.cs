/*
 * Draws the instruction text in a skinned box over most of the screen on every GUI pass.
 */
using System;
using UnityEngine;

[Serializable]
public class Instructions : MonoBehaviour
{
    public GUISkin GUIskin;

    public string InstructionsText;

    public virtual void OnGUI()
    {
        GUI.skin = GUIskin;
        // The box sits 4% in and 5% down and is 92% wide and 70% tall: on 1000×800 that is x 40, y
        // 40, 920×560.
        GUI.Box(new Rect(Screen.width * 0.04f, Screen.height * 0.05f, Screen.width * 0.92f, Screen.height * 0.7f), InstructionsText);
    }

    public virtual void Main()
    {
    }

    public Instructions()
    {
        InstructionsText = "Move with the mouse \n Hold the mouse button to jump \n Hold longer to jump higher \n Click Twice to Double Jump \n Collect Gems, avoid obstacles \n and don�t fall!";
    }
}
