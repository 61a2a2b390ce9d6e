// Stand-in for the CAD host's architecture layer: one property of a property set definition. Its Id
// is its place among the definition's properties. An automatic property reads the public property
// named Source of the object its set is attached to; another one is stored in the set, DefaultData
// standing in where the set holds no value.
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.PropertyData.DatabaseServices
{
    public class PropertyDefinition : DBObject
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public DataType DataType { get; set; }
        public bool Automatic { get; set; }
        public string Source { get; set; }
        public string DefaultData { get; set; }
        public bool IsVisible { get; set; } = true;
        public Autodesk.AutoCAD.DatabaseServices.ObjectId FormatId { get; set; }

        public int Id
        {
            get
            {
                PropertySetDefinition owner = OwnerId.IsNull ? null : OwnerId.GetObject(OpenMode.ForRead) as PropertySetDefinition;
                return owner == null ? -1 : owner.Definitions.IndexOf(this);
            }
        }
    }
}
