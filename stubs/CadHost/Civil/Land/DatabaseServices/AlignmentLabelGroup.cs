// Stand-in for the civil layer's alignment label group (Autodesk.Civil.Land.DatabaseServices.AlignmentLabelGroup),
// a wrapper over its native object.
using System;

namespace Autodesk.Civil.Land.DatabaseServices
{
    public abstract class AlignmentLabelGroup : Autodesk.Civil.DatabaseServices.Entity
    {
        protected internal AlignmentLabelGroup(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete) { }
    }
}
