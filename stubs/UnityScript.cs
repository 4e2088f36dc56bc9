// Stand-in for the runtime of Unity's UnityScript language (UnityScript.Lang), which no registry
// serves: only the member that the scripts in src/ use.
using System.Collections;

namespace UnityScript.Lang
{
    // UnityScript's growable list.
    public class Array : ArrayList
    {
    }
}
