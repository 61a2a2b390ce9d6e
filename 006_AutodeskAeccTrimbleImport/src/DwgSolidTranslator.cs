/*
 * Converts an AutoCAD 2D solid into a Trimble solid record holding its four unit-normalized corner
 * points and its thickness. It then applies line style and viewable data and returns the new
 * entity's serial number.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

using Trimble.Vce.Data;
using Trimble.Vce.ForeignCad;
using Trimble.Vce.Geometry;
using Trimble.Vce.Interfaces.SnapIn;

namespace Autodesk.Aecc.Trimble.Import
{
    public class DwgSolidTranslator : ADwgCommonObjectTranslator
    {
        public override uint Translate(DBObject obj, IImportSource source, IImportTarget target)
        {
			Autodesk.AutoCAD.DatabaseServices.Solid solid = obj as Autodesk.AutoCAD.DatabaseServices.Solid;
			global::Trimble.Vce.ForeignCad.Solid.SolidData solidData = new global::Trimble.Vce.ForeignCad.Solid.SolidData();
			// Thickness is a length, so it is normalized like the corners.
			solidData.m_EntityThickness = UnitsTools.ToNormalizedUnit(solid.Thickness);

			// Corners are read by index 0 to 3 and stored in matching slots, so the source's
			// vertex order is kept unchanged.
			Autodesk.AutoCAD.Geometry.Point3d pnt0 = UnitsTools.ToNormalizedUnit(solid.GetPointAt((short)0));
			Autodesk.AutoCAD.Geometry.Point3d pnt1 = UnitsTools.ToNormalizedUnit(solid.GetPointAt((short)1));
			Autodesk.AutoCAD.Geometry.Point3d pnt2 = UnitsTools.ToNormalizedUnit(solid.GetPointAt((short)2));
			Autodesk.AutoCAD.Geometry.Point3d pnt3 = UnitsTools.ToNormalizedUnit(solid.GetPointAt((short)3));

			solidData.m_Point0 = new Point3D(pnt0.X, pnt0.Y, pnt0.Z);
			solidData.m_Point1 = new Point3D(pnt1.X, pnt1.Y, pnt1.Z);
			solidData.m_Point2 = new Point3D(pnt2.X, pnt2.Y, pnt2.Z);
			solidData.m_Point3 = new Point3D(pnt3.X, pnt3.Y, pnt3.Z);

			applyLinearData(obj as Entity, target, solidData);
			applyViewableData(obj as Entity, target, solidData);

			ISnapIn snapIn = target.CreateEntity(solidData);
			return snapIn.SerialNumber;
        }
    }
}
