// Stand-in for the CAD host's architecture modeler: the faces of a body.
using System.Collections.ObjectModel;

namespace Autodesk.Aec.Modeler
{
    public class FaceCollection : Collection<Face>
    {
    }
}
