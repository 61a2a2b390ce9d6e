// Stand-in for the civil layer's surface (Autodesk.Civil.DatabaseServices.Surface).
namespace Autodesk.Civil.DatabaseServices
{
    public abstract class Surface : Entity
    {
        public abstract double FindElevationAtXY(double x, double y);
    }
}
