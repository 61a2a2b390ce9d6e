// Stand-in for the CAD host's id list (Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection).
using System.Collections.ObjectModel;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class ObjectIdCollection : Collection<ObjectId>
    {
    }
}
