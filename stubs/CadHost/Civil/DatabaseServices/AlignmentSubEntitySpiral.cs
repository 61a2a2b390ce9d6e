// Stand-in for the civil layer's transition alignment piece (Autodesk.Civil.DatabaseServices.AlignmentSubEntitySpiral).
// The stand-in's drawing file makes no spirals; the type is here for code that asks.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public class AlignmentSubEntitySpiral : AlignmentSubEntity
    {
        public override AlignmentSubEntityType SubEntityType => AlignmentSubEntityType.Spiral;

        public AlignmentSubEntitySpiralType SpiralDefinition { get; internal set; }
        public double RadiusIn { get; internal set; }
        public double RadiusOut { get; internal set; }
        public double StartDirection { get; internal set; }
        public SpiralDirectionType Direction { get; internal set; }

        internal override void PointAt(double along, double offset, out double easting, out double northing, out double azimuth)
        {
            throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.NotImplementedYet);
        }
    }
}
