// Stand-in for the CAD host's property-management framework: a factory of providers for the
// types it names; PropertyProviderManager finds every public one with a parameterless constructor.
using System.Collections;

namespace Autodesk.Aec.PropertyManagement
{
    public interface IPropertyProviderFactory
    {
        IPropertyProvider createProvider(object object1, object object2, IPropertyProvider parent);
        Autodesk.Aec.PropertyCollectionBehaviorType Behavior { get; }
        ArrayList SupportedTypes { get; }
    }
}
