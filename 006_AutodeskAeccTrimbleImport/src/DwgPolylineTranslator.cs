/*
 * Converts a lightweight AutoCAD polyline into Trimble PolyLineData. It copies the thickness,
 * normal, constant width, elevation, closed flag and linetype scale, plus one node per vertex
 * carrying its bulge and widths. It then applies the shared linear and viewable traits, creates
 * the entity in the target and returns its serial number.
 */
namespace Autodesk.Aecc.Trimble.Import
{
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Geometry;
    using global::Trimble.Vce.ForeignCad.LinearEntity;
    using global::Trimble.Vce.ForeignCad.PolyLine;
    using global::Trimble.Vce.ForeignCad.PolyLineBase;
    using global::Trimble.Vce.Geometry;
    using global::Trimble.Vce.Interfaces.SnapIn;
    using Adsk = Autodesk.AutoCAD;
    using Di = Autodesk.AutoCAD.DatabaseServices;

    public class DwgPolylineTranslator : ADwgCommonObjectTranslator
    {
        public override uint Translate(DBObject obj, IImportSource source, IImportTarget target)
        {
            // The as cast yields null for any other type, which makes the property reads below
            // throw.
            Polyline line = obj as Polyline;

            // Layout entity data.
            PolyLineData polylineData = new PolyLineData();
            // Thickness and elevation are lengths, so they are converted to normalized units.
            polylineData.m_EntityThickness = UnitsTools.ToNormalizedUnit(line.Thickness);

            // Copies the normal as it stands, with no unit conversion.
            Vector3d normal = line.Normal;
            polylineData.m_Normal = new Vector3D(normal.X, normal.Y, normal.Z);

            // From dotNet help:
            // The property is set to zero for a PolyLine with multiple 
            // constant widths, and to the constant width of the PolyLine 
            // in the other cases.
            if (line.HasWidth)
            {
                // The constant width is converted only when HasWidth is true. Otherwise the value
                // is 0.0.
                polylineData.m_ConstantWidth = UnitsTools.ToNormalizedUnit(line.ConstantWidth);
            }
            else
            {
                polylineData.m_ConstantWidth = 0.0;
            }

            // A polyline with no vertices produces an empty vertex list.
            int numverts = line.NumberOfVertices;

            // Elevation
            polylineData.m_Elevation = UnitsTools.ToNormalizedUnit(line.Elevation);

            // Close polyline
            polylineData.m_Closed = line.Closed;

            // Linetype scale.
            polylineData.m_LineTypeScale = line.LinetypeScale;

            // vertex list construction
            for (int i = 0; i < numverts; i++)
            {
                // Vertices are 2D points in the polyline's plane. The height comes from
                // m_Elevation, not from each node.
                Point2d ptAutocadRep = line.GetPoint2dAt(i);

                PolyLineNode pvn = new PolyLineNode();
                // X and Y are converted to normalized units one at a time.
                pvn.X = UnitsTools.ToNormalizedUnit(ptAutocadRep.X);
                pvn.Y = UnitsTools.ToNormalizedUnit(ptAutocadRep.Y);
                // The bulge is the tangent of a quarter of the segment's arc angle: 0 for a
                // straight segment, 1 for a semicircle. It has no unit and is copied unchanged.
                pvn.Bulge = line.GetBulgeAt(i);
                pvn.StartWidth = line.GetStartWidthAt(i);
                pvn.EndWidth = line.GetEndWidthAt(i);

                polylineData.m_VertexList.Add(pvn);
            }

            // Mandatory calls for all linear entities and viewable entities.
            this.applyLinearData(line, target, polylineData);
            // The traits are applied to the data before CreateEntity, so the entity is created
            // with them.
            this.applyViewableData(line, target, polylineData);

            // Returns the serial number the target gives the new entity.
            ISnapIn entity = target.CreateEntity(polylineData);
            return entity.SerialNumber;
        }
    }
}
