// Stand-in for the civil layer's Section (Autodesk.Civil.DatabaseServices.Section), a wrapper over its
// native object.
using System;

namespace Autodesk.Civil.DatabaseServices
{
    public abstract class Section : Entity
    {
        protected internal Section(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete) { }
    }
}
