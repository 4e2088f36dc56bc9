using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class guiHall : MonoBehaviour
{
    public running mainPlayerScript;

    public GameObject mainPlayer;

    public tk2dTextMesh textMesh;

    public virtual void Start()
    {
        mainPlayer = GameObject.Find("Player");
        mainPlayerScript = (running)mainPlayer.GetComponent(typeof(running));
    }

    public virtual void Update()
    {
        // Redrawn every frame so it follows the increments made by hallCounter.
        textMesh.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("Halls: ", mainPlayerScript.halls), string.Empty);
        textMesh.Commit();
    }

    public virtual void Main()
    {
    }
}
