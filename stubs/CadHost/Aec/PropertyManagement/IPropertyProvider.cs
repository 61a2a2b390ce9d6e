// Stand-in for the CAD host's property-management framework: the properties of one object, or of
// two objects side by side, under one heading of the property palette, and the providers below it.
using System.Collections;

namespace Autodesk.Aec.PropertyManagement
{
    public interface IPropertyProvider
    {
        string Name { get; }
        string DisplayName { get; }
        ArrayList ChildProviders { get; }
        bool DifferencesOnly { get; set; }
        IObjectProperties objectPropertiesAt(int index);
        bool collectPropertyDescriptors();
        bool collectValues();
        bool collectProperties();
        bool arePropertiesEquivalent();
    }
}
