// Stand-in for the CAD host's architecture layer: a reference document attached to an object. An
// object's documents are the entries of the sub-dictionary ExtensionDictionaryName of its
// extension dictionary.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.DatabaseServices
{
    public class ReferenceDocument : DBObject
    {
        public const string ExtensionDictionaryName = "AEC_REFERENCE_DOCUMENTS";

        public string FileName { get; set; }

        public override string ToString()
        {
            return FileName;
        }
    }
}
