/*
 * Converts an AutoCAD 3D face into Trimble ThreeDFaceData. It copies the visibility of the four
 * edges and the four vertices, converted to normalized units, then applies the shared linear and
 * viewable traits, creates the entity in the target and returns its serial number.
 */
namespace Autodesk.Aecc.Trimble.Import
{
    using Autodesk.AutoCAD.DatabaseServices;
    using global::Trimble.Vce.ForeignCad.Face3D;
    using global::Trimble.Vce.Geometry;
    using global::Trimble.Vce.Interfaces.SnapIn;

    /// <summary>
    /// Translates 3D faces with no deviations in the dwg file.
    /// </summary>
    public class DwgFaceTranslator : ADwgCommonObjectTranslator
    {
        /// <inheritdoc />
        public override uint Translate(DBObject obj, IImportSource source, IImportTarget target)
        {
            // The as cast yields null for any other type, which makes the next member access
            // throw.
            Face face = obj as Face;

            ThreeDFaceData vceface = new ThreeDFaceData();

            // Visibility of edges a, b, c and d.
            vceface.m_VisibilityEdge1 = face.IsEdgeVisibleAt(0);
            vceface.m_VisibilityEdge2 = face.IsEdgeVisibleAt(1);
            vceface.m_VisibilityEdge3 = face.IsEdgeVisibleAt(2);
            vceface.m_VisibilityEdge4 = face.IsEdgeVisibleAt(3);

            // Face points.
            Autodesk.AutoCAD.Geometry.Point3d v0 = UnitsTools.ToNormalizedUnit(face.GetVertexAt(0));
            Autodesk.AutoCAD.Geometry.Point3d v1 = UnitsTools.ToNormalizedUnit(face.GetVertexAt(1));
            Autodesk.AutoCAD.Geometry.Point3d v2 = UnitsTools.ToNormalizedUnit(face.GetVertexAt(2));
            Autodesk.AutoCAD.Geometry.Point3d v3 = UnitsTools.ToNormalizedUnit(face.GetVertexAt(3));

            // Copies each coordinate into a Trimble point, in the same vertex order.
            vceface.m_Point0 = new global::Trimble.Vce.Geometry.Point3D(v0.X, v0.Y, v0.Z);
            vceface.m_Point1 = new global::Trimble.Vce.Geometry.Point3D(v1.X, v1.Y, v1.Z);
            vceface.m_Point2 = new global::Trimble.Vce.Geometry.Point3D(v2.X, v2.Y, v2.Z);
            vceface.m_Point3 = new global::Trimble.Vce.Geometry.Point3D(v3.X, v3.Y, v3.Z);

            // Apply viewable and linear traits.
            this.applyLinearData(obj as Entity, target, vceface);
            this.applyViewableData(obj as Entity, target, vceface);

            // Create this face in the target file.
            ISnapIn facemaker = target.CreateEntity(vceface);
            // Returns the serial number the target gives the new entity.
            return facemaker.SerialNumber;
        }
    }
}
