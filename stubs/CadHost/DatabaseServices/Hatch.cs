// Stand-in for the CAD host's hatch (Autodesk.AutoCAD.DatabaseServices.Hatch): a pattern filling the
// loops that the drawing file gives as curves the hatch owns. Its extents are its loops', or its
// pattern origin at its elevation when it has none. Its COM face gives loop i's boundary objects as
// an array holding the one curve the drawing file gives for that loop.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Interop.Common;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Hatch : Entity, AcadHatch
    {
        private readonly List<Curve> loops = new List<Curve>();

        public string PatternName { get; set; } = "SOLID";
        public HatchPatternType PatternType { get; set; } = HatchPatternType.PreDefined;
        public double PatternAngle { get; set; }
        public double PatternScale { get; set; } = 1.0;
        public double PatternSpace { get; set; } = 1.0;
        public bool PatternDouble { get; set; }
        public HatchObjectType HatchObjectType { get; set; }
        public HatchStyle HatchStyle { get; set; }
        public string GradientName { get; set; } = "";
        public double GradientAngle { get; set; }
        public bool Associative { get; set; }
        public double Elevation { get; set; }
        public Point2d Origin { get; set; }
        public Vector3d Normal { get; set; } = Vector3d.ZAxis;

        public int NumberOfLoops => loops.Count;

        /// The gradient's two colors and its shift (0: centered).
        public Color GradientColor1 { get; set; } = Color.FromColorIndex(ColorMethod.ByAci, 5);
        public Color GradientColor2 { get; set; } = Color.FromColorIndex(ColorMethod.ByAci, 2);
        public double GradientShift { get; set; }

        // The hatch is its own COM face (DBObject.AcadObject).
        object AcadHatch.Origin => new double[] { Origin.X, Origin.Y };
        object AcadHatch.GradientColor1 => GradientColor1;
        object AcadHatch.GradientColor2 => GradientColor2;
        bool AcadHatch.GradientCentered => GradientShift == 0;
        void AcadHatch.GetLoopAt(int index, out object loop) => loop = new object[] { loops[index] };

        public override Extents3d GeometricExtents
        {
            get
            {
                if (loops.Count == 0)
                    return Extents3d.Of(new[] { new Point3d(Origin.X, Origin.Y, Elevation) });
                Extents3d[] boxes = loops.Select(l => l.GeometricExtents).ToArray();
                return Extents3d.Of(boxes.Select(b => b.MinPoint).Concat(boxes.Select(b => b.MaxPoint)));
            }
        }

        internal override void Own(DBObject child)
        {
            base.Own(child);
            loops.Add((Curve)child);
        }
    }
}
