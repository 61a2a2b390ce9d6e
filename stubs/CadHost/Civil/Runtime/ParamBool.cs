// Stand-in for the civil layer's subassembly parameter (Autodesk.Civil.Runtime.ParamBool): the drawing
// file gives it as an object its subassembly owns.
namespace Autodesk.Civil.Runtime
{
    public class ParamBool : Autodesk.AutoCAD.DatabaseServices.DBObject
    {
        public string DisplayName { get; set; } = "";
        public bool Value { get; set; }
    }
}
