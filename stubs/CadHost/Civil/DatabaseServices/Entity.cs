// Stand-in for the civil layer's entity base (Autodesk.Civil.DatabaseServices.Entity): a named curve
// that may also wrap a native object (the wrappers of parts 005 and 018 pass its pointer).
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public abstract class Entity : Autodesk.AutoCAD.DatabaseServices.Curve
    {
        protected Entity() { }

        protected internal Entity(IntPtr unmanagedPointer, bool autoDelete)
        {
            UnmanagedObject = unmanagedPointer;
            AutoDelete = autoDelete;
        }

        public string Name { get; set; } = "";
        public Autodesk.AutoCAD.DatabaseServices.ObjectId StyleId { get; set; }
        public IntPtr UnmanagedObject { get; }
        public bool AutoDelete { get; }

        /// A civil entity that isn't drawn along points has none.
        protected override IList<Point3d> Vertices => new Point3d[0];
    }
}
