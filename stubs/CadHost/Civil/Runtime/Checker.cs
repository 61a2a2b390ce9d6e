// Stand-in for the civil layer's argument checks (Autodesk.Civil.Runtime.Checker): a check that
// fails throws.
using System;

namespace Autodesk.Civil.Runtime
{
    public static class Checker
    {
        public static void CheckArg(bool valid)
        {
            if (!valid)
                throw new ArgumentException("Invalid argument.");
        }

        public static void CheckArgRange(bool inRange)
        {
            if (!inRange)
                throw new ArgumentOutOfRangeException(null, "Argument out of range.");
        }
    }
}
