using System;

using Autodesk.Aec.PropertyData;
using Autodesk.Aec.DatabaseServices;
using Autodesk.Aec.PropertyData.DatabaseServices;
using Autodesk.Aec.PropertyData.DatabaseServices.Schema;
using Autodesk.Aec.PropertyManagement.CustomPropertyProviders.NestedGrid;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders.NestedGrid
{
    // Properties provider factory class for the NestedGridInfillDefinition objects.
    public class InfillDefinitionProviderFactory 
        : _GPropertyProviderFactory<InfillDefinitionPropertyProvider, NestedGridInfillDefinition>
    {
        //Constructor: Additive --> "block" edit of infill members
        public InfillDefinitionProviderFactory()
            : base(PropertyCollectionBehaviorType.Additive)
        {
        }

        //Virtual functions callback implementation:
        protected override bool isValid(Object obj)
        {
            // Validation delegates with the flag set to true, as the slab factory does. Additive
            // behavior lets several infill definitions be edited as one block.
            return base.isValid(obj, true);
        }
    }
}
