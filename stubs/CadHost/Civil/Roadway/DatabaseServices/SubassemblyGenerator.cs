// Stand-in for the CAD host's subassembly geometry generator
// (Autodesk.Civil.Roadway.DatabaseServices.SubassemblyGenerator).
namespace Autodesk.Civil.Roadway.DatabaseServices
{
    public class SubassemblyGenerator
    {
        public SubassemblyGeometryGenerateMode GeometryGenerateMode { get; set; }
    }
}
