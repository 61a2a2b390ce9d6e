/*
 * Converts an AutoCAD 3D polyline into a Trimble 3D polyline record. It collects each vertex's
 * unit-normalized position in enumeration order, copies the closed flag, applies line style and
 * viewable data, and returns the created entity's serial number.
 */
using System;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

using Trimble.Vce.Data;
using Trimble.Vce.ForeignCad;
using Trimble.Vce.Geometry;
using Trimble.Vce.Interfaces.SnapIn;

namespace Autodesk.Aecc.Trimble.Import
{
    public class DwgPolyline3dTranslator : ADwgCommonObjectTranslator
    {
        public override uint Translate(DBObject obj, IImportSource source, IImportTarget target)
        {
            Polyline3d polyline = obj as Polyline3d;
            Poly3D.ThreeDPolyData polyData = new Poly3D.ThreeDPolyData();

            polyData.m_Closed = polyline.Closed;
            polyData.m_LineTypeScale = polyline.LinetypeScale;

            // Enumeration may yield vertex ids or vertex objects. Ids are opened read-only through
            // the source's active transaction, so a transaction must be open; any other item is
            // skipped.
            foreach (Object o in polyline)
            {
                PolylineVertex3d vertex = null;
                if (o is ObjectId)
                {
                    ObjectId id = (ObjectId)o;
                    Transaction transaction = source.ActiveTransaction;
                    vertex = (PolylineVertex3d)transaction.GetObject(id, OpenMode.ForRead);
                }
                else if (o is PolylineVertex3d)
                {
                    vertex = o as PolylineVertex3d;
                }

                if (vertex != null)
                {
                    Autodesk.AutoCAD.Geometry.Point3d AcADP = UnitsTools.ToNormalizedUnit(vertex.Position);
                    Point3D p = new Point3D(AcADP.X, 
                                                AcADP.Y, 
                                                AcADP.Z);
                    polyData.m_Vertices.Add(p);
                }
            }

            // This also sets the line type scale again, from the same entity value.
            applyLinearData(obj as Entity, target, polyData);
            applyViewableData(polyline, target, polyData);

            ISnapIn snapIn = target.CreateEntity(polyData);
            return snapIn.SerialNumber;
        }
    }
}
