/*
 * Converts an AutoCAD point into a Trimble point record with normalized position and thickness. It
 * then applies colour, visibility and layer, and returns the created entity's serial number.
 */
using Autodesk.AutoCAD.DatabaseServices;

using Trimble.Vce.Data;
using Trimble.Vce.ForeignCad;
using Trimble.Vce.Geometry;
using Trimble.Vce.Interfaces.SnapIn;

namespace Autodesk.Aecc.Trimble.Import
{
    public class DwgDbPointTranslator : ADwgCommonObjectTranslator
    {
        public override uint Translate(DBObject obj, IImportSource source, IImportTarget target)
        {
			DBPoint AcADPoint = obj as DBPoint;
            global::Trimble.Vce.ForeignCad.Point.PointData p = new global::Trimble.Vce.ForeignCad.Point.PointData();

			p.m_EntityThickness = UnitsTools.ToNormalizedUnit(AcADPoint.Thickness);
			// The normal is a direction, so it is copied without unit scaling.
			Autodesk.AutoCAD.Geometry.Vector3d AcADNorm = AcADPoint.Normal;
			p.m_Normal = new global::Trimble.Vce.Geometry.Vector3D(AcADNorm.X, AcADNorm.Y, AcADNorm.Z);
			Autodesk.AutoCAD.Geometry.Point3d AcADPos = UnitsTools.ToNormalizedUnit(AcADPoint.Position);
			p.m_Point0 = new global::Trimble.Vce.Geometry.Point3D(AcADPos.X, AcADPos.Y, AcADPos.Z);
			p.m_ucsxAngle = 0d;

			// Points take only viewable data; no line style fields are filled.
			applyViewableData(AcADPoint, target, p);

            ISnapIn snapIn = target.CreateEntity(p);
            return snapIn.SerialNumber;
        }
    }
}
