// Stand-in for the CAD host's attribute definition of a block (Autodesk.AutoCAD.DatabaseServices.AttributeDefinition).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class AttributeDefinition : DBText
    {
        public string Tag { get; set; } = "";
        public string Prompt { get; set; } = "";
        public int FieldLength { get; set; }
        public bool Invisible { get; set; }
        public bool Constant { get; set; }
        public bool Preset { get; set; }
        public bool Verifiable { get; set; }
    }
}
