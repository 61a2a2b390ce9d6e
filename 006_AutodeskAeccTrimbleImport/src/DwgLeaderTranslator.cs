using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Trimble.Vce.ForeignCad.Leader;
using Trimble.Vce.ForeignCad.Importer;
using Trimble.Vce.Interfaces.SnapIn;
using Trimble.Vce.Geometry;
using Trimble.Vce.ForeignCad.LinearEntity;

namespace Autodesk.Aecc.Trimble.Import
{
    /// <summary>
    /// AutoCAD object to VCE object count definition
    /// </summary>
    public class DwgLeaderTranslator : ADwgCommonObjectTranslator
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
            try
            {
                // First cast it to an AutoCAD Leader, the original object
                Leader dwgLeader = obj as Leader;
                // Now create a ForeignCAD Leader object
                LeaderData foreignCadLeader = new LeaderData();

                // Apply all the ForeignCad LinearData settings such as position, layer, etc.
                applyLinearData(obj as Entity, target, foreignCadLeader);
                applyViewableData(obj as Entity, target, foreignCadLeader);

                // TBC doesn't like the entity thickness to be NaN, so set it to zero
                foreignCadLeader.m_EntityThickness = 0.0d;

                // Get and set the AutoCad Leader normal and copy it to the ForeignCad normal
                double[] normal = dwgLeader.Normal.ToArray();
                // The normal is copied as three components in X, Y, Z order.
                foreignCadLeader.m_Normal = new Vector3D(normal[0], normal[1], normal[2]);
                // TBC uses a default leader width always
                foreignCadLeader.m_DimensionLineWeight = 0;

                // All leaders are based off of the style (for colors, arrow head, etc.)
                // Transfer the style name from AutoCAD
                foreignCadLeader.m_DimStyleName = 
                    dwgLeader.DimensionStyleName;

                // Start with the current drawing's style settings before evaluating
                // the AutoCad overrides on the Leader object
                ObjectId styleId = dwgLeader.DimensionStyle;

                Transaction trans = source.ActiveTransaction;
                DimStyleTableRecord dimStyle = trans.GetObject(
                    styleId, OpenMode.ForRead) as DimStyleTableRecord;
                // If the style record cannot be opened as a dimension style, the gap, color and
                // arrow size keep the defaults of LeaderData.
                if (null != dimStyle)
                {
                    // ForeignCad takes in the text angle type 
                    foreignCadLeader.m_DimTAD = dimStyle.Dimtad;
                    // The gap and arrowhead size are lengths, so they are converted to meters. The
                    // scale factor below is a ratio and is copied as is.
                    foreignCadLeader.m_TextGap = UnitsTools.ToNormalizedUnit(dimStyle.Dimgap);

                    // convert AutoCAD colors to ImportColor
                    foreignCadLeader.m_DimensionLineColor =
                        acadToTrimble(dimStyle.Dimclre);

                    foreignCadLeader.m_ArrowheadSize = UnitsTools.ToNormalizedUnit(dimStyle.Dimasz);
                }
                // Set the scale factor based on the leader value
                foreignCadLeader.m_ScaleFactor = dwgLeader.Dimscale;

                // Open a multiline text annotation of the leader, if any
                ObjectId annId = dwgLeader.Annotation;
                // The annotation is opened only when it is multiline text.
                if (dwgLeader.AnnoType == AnnotationType.MText)
                {
                    MText mtext = trans.GetObject(annId, OpenMode.ForRead) as MText;
                }

                // The arrowhead is always passed as a block name, which is why the type below is
                // UserDefined.
                foreignCadLeader.m_ArrowheadBlock = dwgLeader.BlockName;

                // TBC and ForeignCad only supports the arrows as blocks
                foreignCadLeader.m_ArrowheadType = AcDimArrowheadType.UserDefined;

                // Set the type by the presence of arrowhead and if the leader is a spline
                AcLeaderType type = AcLeaderType.LineNoArrow;

                // First check the arrowhead
                if (dwgLeader.HasArrowHead)
                {
                    if (dwgLeader.IsSplined)
                    {
                        type = AcLeaderType.SplineWithArrow;
                    }
                    else
                    {
                        type = AcLeaderType.LineWithArrow;
                    }
                }
                else
                {
                    if (dwgLeader.IsSplined)
                    {
                        type = AcLeaderType.SplineNoArrow;
                    }
                    else
                    {
                        type = AcLeaderType.LineNoArrow;
                    }
                }

                foreignCadLeader.m_LeaderType = type;

                // Now get the points on the leader converting to normalized values
                // We want 10 segments to break up the curve into 10 linear components of polyline
                // Curve is a valid type for a leader with a spline type and why
                // the bounds are checked for such
                double startOffset = dwgLeader.StartParam;
                double endOffset = dwgLeader.EndParam;
                const double NUM_SEGMENTS = 10.0;
                // Splits the parameter range into ten equal steps. For example, parameters 0 to 2
                // give a step of 0.2 and sample 0, 0.2, and so on up to 2.
                double incrementSize = (endOffset - startOffset) / NUM_SEGMENTS;
                double theOffset = startOffset;
                // Each sample is computed from its index, and the last sample is the end parameter.
                for (int i = 0; i <= (int)NUM_SEGMENTS; i++)
                {
                    theOffset = (i == (int)NUM_SEGMENTS) ? endOffset : startOffset + i * incrementSize;
                    Point3d point3d = UnitsTools.ToNormalizedUnit(
                        dwgLeader.GetPointAtParameter(theOffset));
                    foreignCadLeader.m_Points.Add(new Point3D(point3d.X, point3d.Y, point3d.Z));
                }

                // No annotative object supported in drawing to explode
                foreignCadLeader.m_AnnotationSerial = 0;

                // Create the leader via the importer
                ISnapIn iSnapIn = target.CreateEntity(foreignCadLeader);

                // Importer errors are handled by the catch below, which logs the message with the
                // object id and returns 0.
                return iSnapIn.SerialNumber;
            }
            catch (global::Trimble.Vce.ForeignCad.ForeignCadImportException exFC)
            {
                string errorMessage = AeccTBCImportRes.AECC_TBCI_ERROR_ACAD_GENERIC_TRANSLATION_ERROR_FORMAT;
                string formattedError = string.Format(
                    errorMessage,
                    exFC.Message,
                    obj.Id.ToString());
                logErrorMessage(formattedError);
                return 0;
            }
        }
        #endregion
    }
}
