// Stand-in for Boo.Lang (not served by NuGet): the one runtime service that the scripts call.
using System;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        // Equality of two boxed values: numbers by value, null equal only to null.
        public static bool EqualityOperator(object lhs, object rhs)
        {
            if (lhs == null || rhs == null) return lhs == rhs;
            if (lhs is IConvertible && rhs is IConvertible && !(lhs is string) && !(rhs is string))
                return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
            return lhs.Equals(rhs);
        }
    }
}
