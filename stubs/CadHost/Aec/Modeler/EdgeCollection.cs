// Stand-in for the CAD host's architecture modeler: the edges of a face.
using System.Collections.ObjectModel;

namespace Autodesk.Aec.Modeler
{
    public class EdgeCollection : Collection<Edge>
    {
    }
}
