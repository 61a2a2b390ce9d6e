// Stand-in for the CAD host's architecture layer: a wall style.
using Autodesk.Aec.DatabaseServices;

namespace Autodesk.Aec.Arch.DatabaseServices
{
    public class WallStyle : DictionaryRecord
    {
    }
}
