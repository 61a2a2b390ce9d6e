// Stand-in for the CAD host's architecture layer: the line-work components of a 2D section/elevation style.
using System.Collections.Generic;

namespace Autodesk.Aec.DatabaseServices
{
    public class LineWorkComponentCollection : List<LineWorkComponent>
    {
    }
}
