// Stand-in for the CAD host's property-management framework: the source of a descriptor's values.
namespace Autodesk.Aec.PropertyManagement
{
    public interface IPropertyValueProvider
    {
        object getPropertyValue(object obj);
    }
}
