// Stand-in for the civil layer's attribute naming the version a member was deprecated in
// (Autodesk.Civil.DeprecatedVersionAttribute).
using System;

namespace Autodesk.Civil
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class DeprecatedVersionAttribute : Attribute
    {
        public DeprecatedVersionAttribute(CivilVersion version) { Version = version; }

        public CivilVersion Version { get; }
    }
}
