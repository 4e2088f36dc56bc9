/*
 * Loads the scene named by LevelName (default "game") as soon as Start runs; the scene must be in
 * the build settings.
 */
using System;
using UnityEngine;

[Serializable]
public class LoadLevel : MonoBehaviour
{
    public string LevelName;

    public virtual void Start()
    {
        Application.LoadLevel(LevelName);
    }

    public virtual void Main()
    {
    }

    public LoadLevel()
    {
        LevelName = "game";
    }
}
