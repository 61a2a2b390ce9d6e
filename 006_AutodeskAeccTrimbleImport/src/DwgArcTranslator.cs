/*
 * Converts an AutoCAD arc into the importer's arc data, hands it to the import target to create an
 * entity, and returns that entity's serial number. Lengths pass through
 * UnitsTools.ToNormalizedUnit, while angles and the normal vector are copied unchanged.
 */
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;

using Trimble.Vce.Alignment;
using Trimble.Vce.Geometry;

using Trimble.Vce.ForeignCad.Arc;

using Trimble.Vce.Interfaces.SnapIn;

namespace Autodesk.Aecc.Trimble.Import
{
    public class DwgArcTranslator : ADwgCommonObjectTranslator
    {
        public override uint Translate(DBObject obj, IImportSource source, IImportTarget target)
        {
            // The caller must pass an Arc; otherwise the as-cast yields null and the first
            // property read throws.
            Autodesk.AutoCAD.DatabaseServices.Arc arc = obj as Autodesk.AutoCAD.DatabaseServices.Arc;
            global::Trimble.Vce.ForeignCad.Arc.ArcData arcData = new ArcData();

            arcData.m_EntityThickness = UnitsTools.ToNormalizedUnit(arc.Thickness);
            arcData.m_Normal = new Vector3D(arc.Normal.X, arc.Normal.Y, arc.Normal.Z);

            Point3d center = UnitsTools.ToNormalizedUnit(arc.Center);
            arcData.m_CenterPoint = new global::Trimble.Vce.Geometry.Point3D(center.X, center.Y, center.Z);
            arcData.m_Radius = UnitsTools.ToNormalizedUnit(arc.Radius);
            // Start and end angles are copied without unit conversion, unlike the radius and
            // center.
            arcData.m_StartAngle = arc.StartAngle;
            arcData.m_EndAngle = arc.EndAngle;  

            applyLinearData(obj as Autodesk.AutoCAD.DatabaseServices.Entity, target, arcData);
            applyViewableData(obj as Autodesk.AutoCAD.DatabaseServices.Entity, target, arcData);

            // The entity is created only after the shared linear and viewable data have been
            // applied to arcData.
            ISnapIn snapIn = target.CreateEntity(arcData);

            return snapIn.SerialNumber;
        }
    }
}
