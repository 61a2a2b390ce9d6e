// Stand-in for the CAD host's object list (Autodesk.AutoCAD.DatabaseServices.DBObjectCollection).
using System.Collections.ObjectModel;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class DBObjectCollection : Collection<DBObject>
    {
    }
}
