// Stand-in for the civil layer's subassembly parameter (Autodesk.Civil.Runtime.ParamDouble): the drawing
// file gives it as an object its subassembly owns.
namespace Autodesk.Civil.Runtime
{
    public class ParamDouble : Autodesk.AutoCAD.DatabaseServices.DBObject
    {
        public string DisplayName { get; set; } = "";
        public double Value { get; set; }
    }
}
