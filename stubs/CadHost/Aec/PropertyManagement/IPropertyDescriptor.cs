// Stand-in for the CAD host's property-management framework: one property of a kind of object.
namespace Autodesk.Aec.PropertyManagement
{
    public interface IPropertyDescriptor
    {
        string Name { get; }
        CompareType CompareType { get; }
        bool UsedInCompare { get; }
        object getValue(object obj);
    }
}
