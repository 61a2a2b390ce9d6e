using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Trimble.Vce.ForeignCad.Ray;
using Trimble.Vce.Geometry;

namespace Autodesk.Aecc.Trimble.Import
{
    /// <summary>
    /// AutoCAD object to VCE object count definition
    /// </summary>
    public class DwgRayTranslator : ADwgCommonObjectTranslator
    {
        /// <summary>
        /// Translate a detected DBObject to a VCE object and add it to the project.
        /// </summary>
        /// <param name="obj">
        /// The AutoCAD DBObject to add to the project
        /// </param>
        /// <param name="source">
        /// Parsing state during import actions
        /// </param>
        /// <param name="target">
        /// Items added to the import process
        /// </param>
        /// <returns>
        /// Serial number of the created entity
        /// </returns>
        public override uint Translate(DBObject obj, IImportSource source, IImportTarget target)
        {
            // Unlike the point and leader translators, this method has no try/catch, so errors
            // propagate to the caller.
            Ray dwgRay = obj as Ray;

            RayData foreignCadRay = new RayData();
            // Transfer information from the AutoCAD Ray to the
            // ForeignCAD Ray
            applyLinearData(obj as Entity, target, foreignCadRay);
            // Common linear and viewable settings are applied first. The base point and direction
            // set below then overwrite the ray-specific geometry.
            applyViewableData(obj as Entity, target, foreignCadRay);

            // Convert the AutoCAD Ray point to normalized and get the components
            Point3d wp = UnitsTools.ToNormalizedUnit(dwgRay.BasePoint);
            // Transfer ray's base point and vector(s)
            foreignCadRay.m_Point0 = new Point3D(wp.X, wp.Y, wp.Z);
            // Transfer Ray's normalized unit direction vector
            foreignCadRay.m_UnitVector = new Vector3D(
                dwgRay.UnitDir.X, dwgRay.UnitDir.Y, dwgRay.UnitDir.Z);

            // Now create the Trimble.Vce.ForeignCad.Ray object
            global::Trimble.Vce.Interfaces.SnapIn.ISnapIn iSnapIn =
                target.CreateEntity(foreignCadRay);

            // Always return the created entity's unique ID serial number
            return iSnapIn.SerialNumber;
        }
    }
}
