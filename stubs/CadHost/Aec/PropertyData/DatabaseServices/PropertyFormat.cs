// Stand-in for the CAD host's architecture layer: a property data format: the decimal places of
// numbers (-1: as they are) and a text put after every value.
namespace Autodesk.Aec.PropertyData.DatabaseServices
{
    public class PropertyFormat : Autodesk.Aec.DatabaseServices.DictionaryRecord
    {
        public int Precision { get; set; } = -1;
        public string Suffix { get; set; }
    }
}
