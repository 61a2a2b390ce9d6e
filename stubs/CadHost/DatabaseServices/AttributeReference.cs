// Stand-in for the CAD host's attribute of a block insert (Autodesk.AutoCAD.DatabaseServices.AttributeReference):
// the drawing file gives it as an object its block reference owns.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class AttributeReference : DBText
    {
        public string Tag { get; set; } = "";
        public int FieldLength { get; set; }
        public bool Invisible { get; set; }
        public bool IsConstant { get; set; }
    }
}
