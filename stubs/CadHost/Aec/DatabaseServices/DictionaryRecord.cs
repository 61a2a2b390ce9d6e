// Stand-in for the CAD host's architecture layer: a named object kept in a dictionary of the
// drawing, as styles and definitions are.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.DatabaseServices
{
    public abstract class DictionaryRecord : DBObject
    {
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
