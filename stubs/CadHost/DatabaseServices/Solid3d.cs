// Stand-in for the CAD host's 3D solid (Autodesk.AutoCAD.DatabaseServices.Solid3d): a 3D object,
// so not planar.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Solid3d : Entity
    {
        public override bool IsPlanar => false;
    }
}
