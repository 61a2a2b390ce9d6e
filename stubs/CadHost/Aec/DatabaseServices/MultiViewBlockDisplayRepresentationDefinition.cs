// Stand-in for the CAD host's architecture layer: a display representation of a multi-view block
// definition and its views.
using System.Collections.Generic;

namespace Autodesk.Aec.DatabaseServices
{
    public class MultiViewBlockDisplayRepresentationDefinition
    {
        public Autodesk.AutoCAD.DatabaseServices.ObjectId DisplayRepresentationId { get; set; }
        public List<MultiViewBlockViewDefinition> ViewDefinitions { get; } = new List<MultiViewBlockViewDefinition>();
    }
}
