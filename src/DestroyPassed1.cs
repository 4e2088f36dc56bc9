/*
 * When run as a coroutine, waits 15 seconds and then destroys this object.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class DestroyPassed1 : MonoBehaviour
{
    public virtual IEnumerator Main()
    {
        yield return new WaitForSeconds(15f);
        Destroy(gameObject);
    }
}
