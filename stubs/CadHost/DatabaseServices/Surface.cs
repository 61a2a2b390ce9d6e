// Stand-in for the CAD host's surface (Autodesk.AutoCAD.DatabaseServices.Surface): the densities of
// its isolines.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Surface : Entity
    {
        public int UIsoLineDensity { get; set; }
        public int VIsoLineDensity { get; set; }
    }
}
