// Stand-in for the CAD host's architecture layer: the line-work rules of a 2D section/elevation style.
using System.Collections.Generic;

namespace Autodesk.Aec.DatabaseServices
{
    public class LineWorkRuleCollection : List<LineWorkRule>
    {
    }
}
