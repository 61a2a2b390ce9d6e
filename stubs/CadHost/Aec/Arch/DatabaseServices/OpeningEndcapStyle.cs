// Stand-in for the CAD host's architecture layer: an opening endcap style.
using Autodesk.Aec.DatabaseServices;

namespace Autodesk.Aec.Arch.DatabaseServices
{
    public class OpeningEndcapStyle : DictionaryRecord
    {
    }
}
