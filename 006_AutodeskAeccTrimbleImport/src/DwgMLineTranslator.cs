/*
 * Converts an AutoCAD multiline into Trimble MLineData. It applies the shared linear and viewable
 * traits, copies every vertex in normalized units, creates the entity in the target and returns
 * its serial number.
 */
namespace Autodesk.Aecc.Trimble.Import
{
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Geometry;
    using global::Trimble.Vce.ForeignCad.MLine;
    using global::Trimble.Vce.Geometry;
    using global::Trimble.Vce.Interfaces.SnapIn;

    /// <summary>
    /// Translator for a multi line that merely draws parallel lines.
    /// </summary>
    public class DwgMLineTranslator : ADwgCommonObjectTranslator
    {
        /// <inheritdoc />
        public override uint Translate(DBObject obj, IImportSource source, IImportTarget target)
        {
            // The as cast yields null for any other type, which makes the vertex reads below
            // throw.
            Mline multiLine = obj as Mline;

            // layout entity data
            MLineData entity = new MLineData();
            // The traits are written to the data object, and the target sees them only when
            // CreateEntity runs below.
            this.applyLinearData(obj as Entity, target, entity);
            this.applyViewableData(obj as Entity, target, entity);

            // A multiline with no vertices produces an empty vertex list.
            int numVertices = multiLine.NumberOfVertices;

            for (int i = 0; i < numVertices; i++)
            {
                // Each vertex is converted from drawing units with the unit set by
                // C3DImporter.Import.
                Point3d pointAcad = UnitsTools.ToNormalizedUnit(multiLine.VertexAt(i));
                entity.m_VertexList.Add(new Point3D(pointAcad.X, pointAcad.Y, pointAcad.Z));
            }

            // Returns the serial number the target gives the new entity.
            ISnapIn mline = target.CreateEntity(entity);
            return mline.SerialNumber;
        }
    }
}
