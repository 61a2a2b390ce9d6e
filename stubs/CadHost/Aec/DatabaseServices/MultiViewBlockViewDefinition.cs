// Stand-in for the CAD host's architecture layer: a view of a multi-view block definition's display
// representation: the block shown in that view.
namespace Autodesk.Aec.DatabaseServices
{
    public class MultiViewBlockViewDefinition
    {
        public Autodesk.AutoCAD.DatabaseServices.ObjectId ViewBlockId { get; set; }
    }
}
