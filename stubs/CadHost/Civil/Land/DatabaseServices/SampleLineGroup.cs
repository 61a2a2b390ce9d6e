// Stand-in for the CAD host's civil sample line group (Autodesk.Civil.Land.DatabaseServices.SampleLineGroup),
// which sample lines name as theirs.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Land.DatabaseServices
{
    public class SampleLineGroup : DBObject
    {
    }
}
