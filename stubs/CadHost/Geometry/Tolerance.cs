// Stand-in for the CAD host's geometric tolerance (Autodesk.AutoCAD.Geometry.Tolerance).
namespace Autodesk.AutoCAD.Geometry
{
    public struct Tolerance
    {
        public Tolerance(double equalVector, double equalPoint) { EqualVector = equalVector; EqualPoint = equalPoint; }

        public double EqualVector { get; }
        public double EqualPoint { get; }

        public static Tolerance Global => new Tolerance(1e-12, 1e-10);
    }
}
