// Stand-in for the CAD host's linetype (Autodesk.AutoCAD.DatabaseServices.LinetypeTableRecord): a
// pattern of dashes (positive), dots (zero) and gaps (negative), each with an optional shape or text.
// The drawing file gives the per-dash values as lists (DashLengths=0.5;-0.25 …).
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class LinetypeTableRecord : SymbolTableRecord
    {
        private double? patternLength;

        public List<double> DashLengths { get; set; } = new List<double>();
        public List<Vector2d> ShapeOffsets { get; set; } = new List<Vector2d>();
        public List<double> ShapeRotations { get; set; } = new List<double>();
        public List<double> ShapeScales { get; set; } = new List<double>();
        public List<string> Texts { get; set; } = new List<string>();

        /// The pattern's length: as set, else the sum of the dash lengths without sign.
        public double PatternLength
        {
            get => patternLength ?? DashLengths.Sum(d => Math.Abs(d));
            set => patternLength = value;
        }

        public int NumDashes => DashLengths.Count;

        public double DashLengthAt(int index) => DashLengths[index];
        public Vector2d ShapeOffsetAt(int index) => index < ShapeOffsets.Count ? ShapeOffsets[index] : new Vector2d(0, 0);
        public double ShapeRotationAt(int index) => index < ShapeRotations.Count ? ShapeRotations[index] : 0;
        public double ShapeScaleAt(int index) => index < ShapeScales.Count ? ShapeScales[index] : 1;
        public string TextAt(int index) => index < Texts.Count ? Texts[index] : "";
    }
}
