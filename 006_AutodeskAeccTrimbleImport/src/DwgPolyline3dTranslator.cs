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
            Polyline3d AcADAddLine = obj as Polyline3d;
            Poly3D.ThreeDPolyData polyData = new Poly3D.ThreeDPolyData();

            polyData.m_Closed = AcADAddLine.Closed;
            polyData.m_LineTypeScale = AcADAddLine.LinetypeScale;

            // A vertex may be enumerated either as an ObjectId, which must be opened through the
            // source's active transaction, or as the vertex object itself. Any other item is
            // skipped.
            foreach (Object o in AcADAddLine)
            {
                PolylineVertex3d pline = null;
                if (o is ObjectId)
                {
                    ObjectId id = (ObjectId)o;
                    Transaction transaction = source.ActiveTransaction;
                    pline = (PolylineVertex3d)transaction.GetObject(id, OpenMode.ForRead);
                }
                else if (o is PolylineVertex3d)
                {
                    pline = o as PolylineVertex3d;
                }

                if (pline != null)
                {
                    Autodesk.AutoCAD.Geometry.Point3d AcADP = UnitsTools.ToNormalizedUnit(pline.Position);
                    Point3D p = new Point3D(AcADP.X, 
                                                AcADP.Y, 
                                                AcADP.Z);
                    polyData.m_Vertices.Add(p);
                }
            }

            applyLinearData(obj as Entity, target, polyData);
            // Viewable data is applied after linear data. These appear to fill separate fields, so
            // the order does not change the result.
            applyViewableData(AcADAddLine as Entity, target, polyData);

            ISnapIn snapIn = target.CreateEntity(polyData);
            return snapIn.SerialNumber;
        }
    }
}
