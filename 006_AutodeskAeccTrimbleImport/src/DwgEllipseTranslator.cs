/*
 * Converts an AutoCAD ellipse into a Trimble ellipse record. The centre and axis vectors are
 * unit-normalized, while the angles and normal are copied as they are. Line style and viewable
 * data are then applied, the target creates the entity, and its serial number is returned.
 */
using Autodesk.AutoCAD.DatabaseServices;

using Trimble.Properties;
using Trimble.Vce.Data;
using Trimble.Vce.ForeignCad;
using Trimble.Vce.Geometry;
using Trimble.Vce.Interfaces.ForeignCad;
using Trimble.Vce.Interfaces.SnapIn;

namespace Autodesk.Aecc.Trimble.Import
{
    public class DwgEllipseTranslator : ADwgCommonObjectTranslator
    {
		public override uint Translate(DBObject obj, IImportSource source, IImportTarget target)
		{
            Autodesk.AutoCAD.DatabaseServices.Ellipse ellipse       = obj as Autodesk.AutoCAD.DatabaseServices.Ellipse;
            global::Trimble.Vce.ForeignCad.Ellipse.EllipseData ed = new global::Trimble.Vce.ForeignCad.Ellipse.EllipseData();

            ed.m_Normal = new global::Trimble.Vce.Geometry.Vector3D(ellipse.Normal.X, ellipse.Normal.Y, ellipse.Normal.Z);
            ed.m_EntityThickness = 0.0d;

            Autodesk.AutoCAD.Geometry.Point3d AcADCen = UnitsTools.ToNormalizedUnit(ellipse.Center);
            // The axes are vectors, so each is wrapped in a Point3d to pass through the point
            // overload of the unit conversion, then unwrapped into a Vector3D below.
            Autodesk.AutoCAD.Geometry.Point3d AcADMajAx = UnitsTools.ToNormalizedUnit(new Autodesk.AutoCAD.Geometry.Point3d(ellipse.MajorAxis.X, ellipse.MajorAxis.Y, ellipse.MajorAxis.Z));
            Autodesk.AutoCAD.Geometry.Point3d AcADMinAx = UnitsTools.ToNormalizedUnit(new Autodesk.AutoCAD.Geometry.Point3d(ellipse.MinorAxis.X, ellipse.MinorAxis.Y, ellipse.MinorAxis.Z));

            ed.m_CenterPoint = new global::Trimble.Vce.Geometry.Point3D(AcADCen.X, AcADCen.Y, AcADCen.Z);
            ed.m_MajorAxis = new global::Trimble.Vce.Geometry.Vector3D(AcADMajAx.X, AcADMajAx.Y, AcADMajAx.Z);
            ed.m_MinorAxis = new global::Trimble.Vce.Geometry.Vector3D(AcADMinAx.X, AcADMinAx.Y, AcADMinAx.Z);
            // Angles do not depend on the linear unit, so they skip normalization.
            ed.m_StartAngle = ellipse.StartAngle;
            ed.m_EndAngle = ellipse.EndAngle;
            applyLinearData(obj as Entity, target, ed);
            applyViewableData(obj as Entity, target, ed);

            ISnapIn snapIn = target.CreateEntity(ed);
            return snapIn.SerialNumber;
        }
    }
}
