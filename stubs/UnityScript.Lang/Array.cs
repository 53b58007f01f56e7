// Stand-in for UnityScript.Lang.Array, Unity's growable list for scripts.
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array : List<object> { }
}
