/*
 * Deactivates its own GameObject as soon as Start runs.
 */
using System;
using UnityEngine;

[Serializable]
public class DeactiveAwake : MonoBehaviour
{
    public virtual void Start()
    {
        gameObject.active = false;
    }

    public virtual void Main()
    {
    }
}
