// Stand-in for the CAD host's property-management framework: class checks of objects.
using System;

namespace Autodesk.Aec.PropertyManagement
{
    /// <summary>Tells whether an object is of a class or of one derived from it.</summary>
    public class ClassValidator
    {
        private ClassValidator() { }

        public static bool isDerivedFrom(object obj, Type type)
        {
            return obj != null && type != null && type.IsInstanceOfType(obj);
        }
    }
}
