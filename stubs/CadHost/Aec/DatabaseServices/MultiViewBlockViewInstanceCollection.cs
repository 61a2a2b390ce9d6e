// Stand-in for the CAD host's architecture layer: the view instances of a multi-view block reference.
using System.Collections.Generic;

namespace Autodesk.Aec.DatabaseServices
{
    public class MultiViewBlockViewInstanceCollection : List<MultiViewBlockViewInstance>
    {
    }
}
