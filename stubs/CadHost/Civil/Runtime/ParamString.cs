// Stand-in for the civil layer's subassembly parameter (Autodesk.Civil.Runtime.ParamString): the drawing
// file gives it as an object its subassembly owns.
namespace Autodesk.Civil.Runtime
{
    public class ParamString : Autodesk.AutoCAD.DatabaseServices.DBObject
    {
        public string DisplayName { get; set; } = "";
        public string Value { get; set; }
    }
}
