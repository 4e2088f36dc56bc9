//Destroy attached script time expired
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DestroyPassed : MonoBehaviour {
	
	/// <summary>
	/// Unity runs Main as a coroutine only if it is started; once running it waits 30 scaled
	/// seconds, so pausing with timeScale 0 delays the destroy.
	/// </summary>
	public IEnumerator Main () {
		yield return new WaitForSeconds(30);
		Destroy(gameObject);
	}
}
