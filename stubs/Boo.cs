// Stand-ins for the runtimes of Unity's Boo and UnityScript languages (Boo.Lang, UnityScript.Lang),
// which no registry serves: only the members that the scripts in src/ call.
using System.Collections;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        // Boo's string plus any value: a concatenation.
        public static string op_Addition(string lhs, object rhs)
        {
            return lhs + rhs;
        }
    }
}

namespace UnityScript.Lang
{
    // UnityScript's growable list.
    public class Array : ArrayList
    {
    }
}
