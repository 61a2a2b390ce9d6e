// Stand-in for the civil layer's Section (Autodesk.Civil.DatabaseServices.Section): a cut along a
// sample line, which may also wrap a native object (005's pressure-network section passes its pointer).
using System;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public class Section : Entity
    {
        protected Section() { }

        protected internal Section(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete) { }

        /// The sample line it was cut along.
        public ObjectId ParentId { get; set; }
    }
}
