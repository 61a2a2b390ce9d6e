// Stand-in for the CAD host's property-management framework: the object properties at the root
// of a provider tree (PropertyProviderManager.createProvider), holding the object it was asked
// about; an object given by id or opened is also known by its id.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.PropertyManagement
{
    public class AutocadObjectProperties : SimpleObjectProperties
    {
        public AutocadObjectProperties(object obj) : base(obj)
        {
            ObjectId id = PropertyUtilities.getObjectId(obj);
            if (obj is Autodesk.Aec.DatabaseServices.ObjectId)
                TargetObjectId = obj as Autodesk.Aec.DatabaseServices.ObjectId;
            else if (!id.IsNull)
                TargetObjectId = PropertyUtilities.asAecObjectId(id);
        }

        /// <summary>The target's id, or null when the target is no database object.</summary>
        public Autodesk.Aec.DatabaseServices.ObjectId TargetObjectId { get; private set; }
    }
}
