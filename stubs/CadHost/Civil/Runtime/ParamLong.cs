// Stand-in for the civil layer's subassembly parameter (Autodesk.Civil.Runtime.ParamLong): the drawing
// file gives it as an object its subassembly owns.
namespace Autodesk.Civil.Runtime
{
    public class ParamLong : Autodesk.AutoCAD.DatabaseServices.DBObject
    {
        public string DisplayName { get; set; } = "";
        public int Value { get; set; }
    }
}
