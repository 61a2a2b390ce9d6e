// Stand-in for the CAD host's architecture layer: a mass element, its shape and its body of planar
// faces. In the drawing file FaceVertices holds the vertices of all faces, face after face, and
// FaceSizes how many each face has.
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Aec.Modeler;

namespace Autodesk.Aec.Arch.DatabaseServices
{
    public class MassElement : Autodesk.Aec.DatabaseServices.Entity
    {
        public ShapeType ShapeType { get; set; }
        public List<Point3d> FaceVertices { get; set; } = new List<Point3d>();
        public List<int> FaceSizes { get; set; } = new List<int>();

        public Body Body => new Body(FaceVertices, FaceSizes);
    }
}
