// Stand-in for the CAD host's civil label group (Autodesk.Civil.DatabaseServices.LabelGroup): labels
// placed along a feature, such as a view.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public class LabelGroup : Entity
    {
        public ObjectId FeatureId { get; set; }
    }
}
