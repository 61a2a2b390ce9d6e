// Stand-in for the CAD host's property-management framework: the properties of one object and
// their collected values.
using System.Collections;

namespace Autodesk.Aec.PropertyManagement
{
    public interface IObjectProperties
    {
        IObjectProperties Parent { get; }
        object TargetObject { get; }
        string DisplayName { get; }
        ArrayList PropertyDescriptors { get; }
        void collectPropertyDescriptors();
        bool collectValues();
        object getValue(IPropertyDescriptor propDesc);
        string getFormattedValue(IPropertyDescriptor propDesc);
    }
}
