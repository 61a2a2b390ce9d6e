// Stand-in for the CAD host's object id (Autodesk.AutoCAD.DatabaseServices.ObjectId): here a
// reference to the object itself, or null.
using System;

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// Objects open here without any transaction, unlike AutoCAD, where GetObject needs an active
    /// top transaction and throws otherwise; opening ForWrite also marks the database modified at
    /// once.
    /// </summary>
    public struct ObjectId : IEquatable<ObjectId>
    {
        internal readonly DBObject Target;

        internal ObjectId(DBObject target) { Target = target; }

        public static ObjectId Null => default(ObjectId);

        public bool IsNull => Target == null;
        public bool IsValid => Target != null && Target.Database != null;
        public bool IsErased => Target != null && Target.IsErased;
        public Handle Handle => Target == null ? default(Handle) : Target.Handle;
        public Database Database => Target?.Database;
        public Autodesk.AutoCAD.Runtime.RXClass ObjectClass => Target == null ? null : Autodesk.AutoCAD.Runtime.RXObject.GetClass(Target.GetType());

        /// The id as a number: here the object's handle.
        public IntPtr OldIdPtr => new IntPtr(Target == null ? 0 : Target.Handle.Value);

        public DBObject GetObject(OpenMode mode) => GetObject(mode, false);

        public DBObject GetObject(OpenMode mode, bool openErased)
        {
            if (Target == null)
                throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.NullObjectId);
            if (Target.IsErased && !openErased)
                throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.WasErased);
            Target.OpenedAs = mode;
            if (mode == OpenMode.ForWrite && Target.Database != null)
                Target.Database.IsModified = true;
            return Target;
        }

        public bool Equals(ObjectId other) => ReferenceEquals(Target, other.Target);
        public override bool Equals(object obj) => obj is ObjectId id && Equals(id);
        public override int GetHashCode() => Target == null ? 0 : Target.GetHashCode();
        public static bool operator ==(ObjectId a, ObjectId b) => a.Equals(b);
        public static bool operator !=(ObjectId a, ObjectId b) => !a.Equals(b);
        public override string ToString() => "(" + (Target == null ? "0" : Handle.ToString()) + ")";
    }
}
