// Stand-in for the CAD host's architecture layer: a mass group, attached (or not) to a parent mass
// group by an operation.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.DatabaseServices
{
    public class MassGroup : Geo
    {
        public Autodesk.AutoCAD.DatabaseServices.ObjectId ParentId { get; set; }
        public Operation Operation { get; set; }

        /// <summary>The parent mass group (ObjectId.Null when there is none) and the operation it is attached by.</summary>
        public Autodesk.AutoCAD.DatabaseServices.ObjectId ParentMassing(out Operation operation)
        {
            operation = Operation;
            return ParentId;
        }
    }
}
