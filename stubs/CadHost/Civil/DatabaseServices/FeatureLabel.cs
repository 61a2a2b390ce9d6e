// Stand-in for the civil layer's FeatureLabel (Autodesk.Civil.DatabaseServices.FeatureLabel), a wrapper over its
// native object.
using System;

namespace Autodesk.Civil.DatabaseServices
{
    public abstract class FeatureLabel : Entity
    {
        protected internal FeatureLabel(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete) { }
    }
}
