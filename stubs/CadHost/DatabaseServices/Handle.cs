// Stand-in for the CAD host's object handle (Autodesk.AutoCAD.DatabaseServices.Handle): a number
// unique in its drawing, written in hexadecimal.
using System;
using System.Globalization;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public struct Handle : IEquatable<Handle>
    {
        public Handle(long value) { Value = value; }

        public long Value { get; }

        /// Reads a handle written by ToString.
        public static Handle Parse(string hex) => new Handle(long.Parse(hex.Trim(), NumberStyles.HexNumber, CultureInfo.InvariantCulture));

        public bool Equals(Handle other) => Value == other.Value;
        public override bool Equals(object obj) => obj is Handle h && Equals(h);
        public override int GetHashCode() => Value.GetHashCode();
        public override string ToString() => Value.ToString("X", CultureInfo.InvariantCulture);
    }
}
