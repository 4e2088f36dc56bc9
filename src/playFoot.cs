/*
 * Plays this object's AudioSource from the start whenever playAudio is called.
 */
using System;
using UnityEngine;

[Serializable]
public class playFoot : MonoBehaviour
{
    public virtual void playAudio()
    {
        audio.Play();
    }

    public virtual void Main()
    {
    }
}
