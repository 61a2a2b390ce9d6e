// Stand-in for the CAD host's civil view frame (Autodesk.Civil.Land.DatabaseServices.ViewFrame).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Land.DatabaseServices
{
    public class ViewFrame : Entity
    {
        public ObjectId GroupId { get; set; }
    }
}
