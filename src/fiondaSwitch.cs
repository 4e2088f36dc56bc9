/*
 * Chooses which of the four fionda objects is shown, based on the store flags saved in
 * PlayerPrefs; the checks run in order and a later match overrides an earlier one.
 */
using System;
using UnityEngine;

[Serializable]
public class fiondaSwitch : MonoBehaviour
{
    public GameObject fionda1;

    public GameObject fionda2;

    public GameObject fionda3;

    public GameObject fionda4;

    public virtual void Start()
    {
        // With 2shooterstore 1, 3shooterstore 1 and 4shooterstore 0, this check is skipped and the
        // next one shows fionda3. With no flag set, the scene's own active states stay.
        if (PlayerPrefs.GetInt("2shooterstore") == 1 && PlayerPrefs.GetInt("3shooterstore") == 0 && PlayerPrefs.GetInt("4shooterstore") == 0)
        {
            fionda1.active = false;
            fionda2.active = true;
            fionda3.active = false;
            // fionda4 is switched with SetActiveRecursively, so its children change too; the other
            // three only toggle themselves.
            fionda4.SetActiveRecursively(false);
        }

        if (PlayerPrefs.GetInt("3shooterstore") == 1 && PlayerPrefs.GetInt("4shooterstore") == 0)
        {
            fionda1.active = false;
            fionda2.active = false;
            fionda3.active = true;
            fionda4.SetActiveRecursively(false);
        }

        if (PlayerPrefs.GetInt("4shooterstore") == 1)
        {
            fionda1.active = false;
            fionda2.active = false;
            fionda3.active = false;
            fionda4.SetActiveRecursively(true);
        }
    }

    public virtual void Main()
    {
    }
}
