// Stand-in for a civil point group (Autodesk.Civil.DatabaseServices.PointGroup).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public class PointGroup : DBObject
    {
        public string Name { get; set; }
    }
}
