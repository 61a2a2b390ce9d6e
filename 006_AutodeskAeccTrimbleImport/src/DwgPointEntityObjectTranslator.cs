using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using Trimble.Vce.Coordinates;
using Trimble.Vce.Core.Components;
using Trimble.Vce.ForeignCad.Importer;
using Trimble.Vce.Interfaces.SnapIn;

namespace Autodesk.Aecc.Trimble.Import
{
    /// <summary>
    /// AutoCAD object to VCE object count definition
    /// </summary>
    public class DwgPointEntityObjectTranslator : ADwgCommonObjectTranslator
    {
        #region Public members and functions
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
        /// Serial number of the created entity; 0 if none was created
        /// </returns>
        public override uint Translate(DBObject obj, IImportSource source, IImportTarget target)
        {
            PointEntity pe;
            Point3d p3dLocation;
            global::Trimble.Vce.Geometry.Point3D loc;
            string strName;
            global::Trimble.Vce.Coordinates.Point point;
            try
            {
                // A Civil exception raised while reading the point is logged, and 0 is returned
                // with no point created. Other exception types are not caught here.
                pe = obj as PointEntity;

                // Convert the given CAD location to normalized units
                p3dLocation = UnitsTools.ToNormalizedUnit(pe.Location);
                // Convert CAD normalized point to VCE point
                loc = new global::Trimble.Vce.Geometry.Point3D(
                    p3dLocation.X, p3dLocation.Y, p3dLocation.Z);

                // If the point entity is named, use that name.
                // If not, create a name based on the point number.

                if (pe.IsNamed)
                {
                    strName = pe.PointName;
                }
                else
                {
                    // An unnamed point gets a name from its number. For example, number 17 becomes
                    // "Point 17".
                    strName = "Point " + pe.PointNumber;
                }

                // CreatePoint adds the point to the project
                point = global::Trimble.Vce.Coordinates.Point.CreatePoint(
                    (Project)target.Project, strName);
                // Add the point position data
                point.AddPosition(loc);
                // The point's layer is looked up by the source layer name in the target's layer
                // table.
                point.Layer = target.GetLayerIndex(pe.Layer);

                // Inform importer of additional related objects
                // i.e. When translating an AutoCAD Blockreference
                // object we need to check if it contains attributes.
                // If so, this method is the mechanism used to inform
                // of those subentities
                ((IHasRelatedObjects)target.ImportedFile).RelatedObjects.Add(
                    point.SerialNumber);

                // Always return the created entity's unique ID serial number
                return point.SerialNumber;
            }
            catch (Autodesk.Civil.CivilException e)
            {
                string errorMessage = AeccTBCImportRes.AECC_TBCI_ERROR_POINTENTITY_TRANSLATION_ERROR_FORMAT;
                string formattedError = string.Format(
                    errorMessage,
                    e.Message,
                    obj.Id.ToString());
                logErrorMessage(formattedError);
                return 0;
            }
        }
        #endregion
    }
}
