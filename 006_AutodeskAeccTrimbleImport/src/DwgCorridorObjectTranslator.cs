/*
 * Converts Civil 3D corridors, AutoCAD traces and multiline text into entities of the target
 * project. For corridors, Translate stores the corridor, target, project member container and
 * transaction in fields, then translate walks each baseline. When enabled, it turns the baseline's
 * feature lines into breaklines that are split at break points. It also gathers each region's
 * applied subassemblies into an intermediate corridor model, then turns every calculated link into
 * a breakline. GetLayerID finds or creates each named layer, and static flags plus Count, shared
 * by all instances, choose what is imported and how layer names are prefixed.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Aecc.Trimble;
using Autodesk.Aecc.Trimble.Import;
using Autodesk.Civil.Roadway.DatabaseServices;
using Trimble.Vce;
using Trimble.Vce.Data.Interfaces;
using Trimble.Vce.Data.RawData;
using Trimble.Vce.Geometry;
using Trimble.Vce.Interfaces.SnapIn;
using Trimble.Vce.Data.Construction;
using Trimble.Vce.Core.Components;
using Trimble.Vce.Interfaces.Content.Database;
using System.Drawing;
using Autodesk.AutoCAD.Runtime;
namespace Autodesk.Aecc.Trimble.Import
{
    
    public class DwgCorridorObjectTranslator :ADwgCommonObjectTranslator
    {
        /// <summary>
        /// Per-call state set by Translate; translate and every helper below read these fields, so
        /// they are only valid after Translate has assigned them.
        /// </summary>
        Autodesk.Civil.Roadway.DatabaseServices.Corridor mCorridor;
        Transaction m_trans;
        TrimbleImportTarget m_TargetData = null;        // Cast the target as TrimbleImportTarget
        global::Trimble.Vce.Interfaces.SnapIn.IMemberManagement m_wv = null;
        /// <summary>
        /// Running totals incremented during translation; Translate does not reset them, so they
        /// accumulate across calls on the same instance.
        /// </summary>
        private int m_NumPointsCalculated;
        private int m_NumLinksCalculated;
        private int m_NumSubassembliesRead;
        private int m_NumAssembliesRead;
        private int m_NumRegionsRead;
        private int m_NumBaselinesRead;

        /// <summary>
        /// The object must be a Corridor and the target a TrimbleImportTarget; otherwise the casts
        /// yield null and the member access that follows throws NullReferenceException.
        /// </summary>
        public override uint Translate(DBObject obj, IImportSource source, IImportTarget target)
        {
            mCorridor = obj as Autodesk.Civil.Roadway.DatabaseServices.Corridor;
            m_TargetData = target as TrimbleImportTarget; // Cast the target as TrimbleImportTarget

            // Every breakline created by the helpers is added to this project-level container.
            m_wv = m_TargetData.Project.GetMemberContainer(global::Trimble.Vce.Interfaces.Client.MandatoryContainers.Project);

            this.m_trans = source.ActiveTransaction;

            return translate();
        }
        /// <summary>
        /// Static, so the setting applies to every translator instance until changed.
        /// </summary>
        public static bool ImportCorridorFeatureLines
        {
            get => m_ImportCorridorFeatureLines;
            set => m_ImportCorridorFeatureLines = value;
        }
        public static bool ImportCorridorSubAssemblies
        {
            get => m_ImportCorridorSubAssemblies;
            set => m_ImportCorridorSubAssemblies = value;
        }
        /// <summary>
        /// Static counter shared by all instances; when it equals exactly 1, layer names drop the
        /// corridor-name prefix (see createFeatureLines and createBreakLinesFromLinks).
        /// </summary>
        static int m_Count = 0;
        public static int Count
        {
            get => m_Count;
            set => m_Count = value;
        }
        /// <summary>
        /// Off by default, so subassembly breaklines are skipped unless a caller turns this on
        /// before translating.
        /// </summary>
        private static bool m_ImportCorridorSubAssemblies = false; // If we break the import into parts (corridor in two segments) only do all the Subassembly related work once
        private static bool m_ImportCorridorFeatureLines = true; // If we break the import into parts (corridor in two segments) only do all the Subassembly related work once
        /// <summary>
        /// Always returns 0 rather than an entity serial, since a corridor becomes many breaklines
        /// instead of one entity.
        /// </summary>
        private uint translate()
        {
            RawDataBlock dataBlock = m_TargetData.ImportedFile as RawDataBlock;

            string strProgress = string.Format(AeccTBCImportRes.AECC_TBCI_CORRIDOR_PROGRESS_MAIN, mCorridor.Name);
            BaselineCollection baselines = mCorridor.Baselines;
            this.reportProgressMessage(strProgress);
            // index_subAssembly keeps counting across every region and baseline,
            // index_appliedAssembly is reset after each region's subassembly pass, and
            // index_baseline is 1-based for progress text only.
            int index_subAssembly = 0;
            int index_appliedAssembly = 0;
            int index_baseline = 1;
            foreach (Baseline baseline in baselines)
            {
                m_NumBaselinesRead++;
                int regionNumber = 1;

                // For the second of three baselines this yields the formatted baseline text
                // followed by " of 3".
                string baselineProgress = string.Format(AeccTBCImportRes.AECC_TBCI_CORRIDOR_PROGRESS_BASELINE, index_baseline++) + " of " + baselines.Count.ToString();
                // Create the FeatureLine vertex or break lines
                if(m_ImportCorridorFeatureLines == true)
                {
                    string strFeatureLinesProgress = strProgress + "\n" + AeccTBCImportRes.AECC_TBCI_CORRIDOR_PROGRESS_FEATURELINES + "\n" + baselineProgress;
                    reportProgressMessage(strFeatureLinesProgress);
                    
                    // Feature lines are produced once per baseline, before any region work.
                    createFeatureLines(baseline.MainBaselineFeatureLines, dataBlock, m_wv);
                }

                // Cycle thru each region of the baseline
                BaselineRegionCollection regions = baseline.BaselineRegions;
                foreach (BaselineRegion region in regions)
                {
                    m_NumRegionsRead++;
                    int appliedAssemblies = region.AppliedAssemblies.Count;
                    // A fresh intermediate corridor per region, named after the source corridor
                    // and bounded by the region's stations, collects that region's assemblies for
                    // the breakline pass below.
                    Corridor regionCorridor = new Corridor(mCorridor.Name);
                    regionCorridor.StartStation = region.StartStation;
                    regionCorridor.EndStation = region.EndStation;

                    string regionProgress = baselineProgress + "\n    Region " + (regionNumber++).ToString() + " of " + regions.Count.ToString();

                    if (m_ImportCorridorSubAssemblies == true)
                    {
                        foreach (Autodesk.Civil.Roadway.DatabaseServices.AppliedAssembly appliedAssembly in region.AppliedAssemblies)
                        {
                            m_NumAssembliesRead++;
                            int AssemblyID = unchecked((int)appliedAssembly.AssemblyId.OldIdPtr.ToInt64());

                            AppliedAssembly dbAppliedAssembly = new AppliedAssembly("AppliedAssembly " + index_appliedAssembly++);

                            AppliedSubassemblyCollection appliedSubassemblies = appliedAssembly.GetAppliedSubassemblies();
                            foreach (Autodesk.Civil.Roadway.DatabaseServices.AppliedSubassembly appliedSub in appliedSubassemblies)
                            {
                                m_NumSubassembliesRead++;
                                // The unchecked cast keeps only the low 32 bits of the object id
                                // pointer, so no overflow exception is raised on 64-bit values.
                                int subAssemblyID = unchecked((int)appliedSub.SubassemblyId.OldIdPtr.ToInt64());
                                AppliedSubassembly dbAppliedSubassembly = new AppliedSubassembly("AppliedSubassembly " + index_subAssembly++, subAssemblyID);

                                // X, Y and Z of this point are station, offset and elevation
                                // relative to the baseline.
                                Point3d point1 = appliedSub.OriginStationOffsetElevationToBaseline;

                                // The assembly's station is reassigned for each subassembly, so it
                                // ends up holding the last subassembly's station.
                                dbAppliedAssembly.Station = dbAppliedSubassembly.Station = point1.X;
                                dbAppliedSubassembly.Offset = point1.Y;
                                dbAppliedSubassembly.Elevation = point1.Z;

                                // This sets dbAppliedSubassembly.Name from Subassembly.Name, but the DisplayName
                                // assignment below overwrites it.
                                translateSubAssembly(dbAppliedSubassembly, appliedSub);

                                // A second lookup of the same subassembly object; its display name
                                // replaces the name translateSubAssembly set.
                                DBObject sub = m_trans.GetObject(appliedSub.SubassemblyId, OpenMode.ForWrite);

                                Autodesk.Civil.Roadway.DatabaseServices.Subassembly subassembly = sub as Autodesk.Civil.Roadway.DatabaseServices.Subassembly;

                                regionCorridor.AddSubassemblyName(subassembly.DisplayName);

                                dbAppliedSubassembly.Name = subassembly.DisplayName;
                                // The links are kept on the intermediate object so the second pass
                                // can turn them into breaklines after all assemblies are
                                // collected.
                                dbAppliedSubassembly.CalculatedLinks = appliedSub.Links;

                                dbAppliedAssembly.AddSubassembly(dbAppliedSubassembly);
                            }
                            regionCorridor.AddAppliedAssembly(dbAppliedAssembly);
                        }

                        string strSubassemblyProgress = strProgress + "\n" + AeccTBCImportRes.AECC_TBCI_CORRIDOR_PROGRESS_SUBASSEMBLY + "\n" + regionProgress;
                        this.reportProgressMessage(strSubassemblyProgress);

                        int appliedAss = regionCorridor.AppliedAssemblyCollection.Count;

                        // Reset so applied-assembly numbering restarts for the next region.
                        index_appliedAssembly = 0;

                        foreach (AppliedAssembly appliedAssembly in regionCorridor.AppliedAssemblyCollection)
                        {

                            foreach (AppliedSubassembly appliedSub in appliedAssembly.Subassemblies)
                            {
                                // Every calculated link of every subassembly in the region becomes
                                // a DarkCyan breakline.
                                this.createBreakLinesFromLinks(appliedSub, baseline, Color.DarkCyan);
                            }

                            index_appliedAssembly++;
                        }
                    }
                }
                // One progress tick per baseline, regardless of how many regions it has.
                this.tickProgress();
            }
            return 0;
        }

        /// <summary>
        /// Creates one breakline in the project container, records its serial number as related to
        /// the imported file, then appends each point converted to normalized units. When isClosed
        /// is true the first point is appended again, which requires a non-empty collection.
        /// </summary>
        private void createBreakLineFromPoints(Point3dCollection points, bool isClosed, Color color, uint layerId, string name)
        {
            Breakline breakline = (Breakline)m_wv.Add(typeof(Breakline));
            breakline.Sharpness = DTMSharpness.Automatic;
            breakline.Color = color;
            breakline.Layer = layerId;
            breakline.Name = name;
            m_TargetData.ImportedFile.RelatedObjects.Add((breakline as global::Trimble.Vce.ForeignCad.EntityBase).SerialNumber);

            int nPoints = points.Count;
            for (int i = 0; i < nPoints; i++)
            {
                Point3d point = UnitsTools.ToNormalizedUnit(points[i]);
                breakline.Append(new Point3D(point.X, point.Y, point.Z));
            }

            if (isClosed)
            {
                Point3d point = UnitsTools.ToNormalizedUnit(points[0]);
                breakline.Append(new Point3D(point.X, point.Y, point.Z));
            }

        }

        /// <summary>
        /// Splits each feature line into breaklines at its break points. A break point ends the
        /// current segment and is included in it, and the next segment starts empty. For example,
        /// points A, B(break), C, D give breaklines [A, B] and [C, D]. If the last point is a
        /// break, the trailing Count check stops an empty breakline from being created.
        /// </summary>
        private void createFeatureLines(BaselineFeatureLines baselineFeatureLines,
                                        IImportedFile importedFile,
                                        global::Trimble.Vce.Interfaces.SnapIn.IMemberManagement wv)
        {
            string layerNamePrefix = mCorridor.Name + "_FL_";
            // With corridor "Road" and code "ETW", the layer is "Road_FL_ETW" normally, or
            // "FL_ETW" when Count is 1.
            if (Count == 1)
            {
                layerNamePrefix = "FL_";                
            }

            FeatureLineCollectionMap featureLineCMapViewables = baselineFeatureLines.FeatureLineCollectionMap;

            foreach (FeatureLineCollection fLColl in featureLineCMapViewables)
            {
                foreach (Autodesk.Civil.Roadway.DatabaseServices.FeatureLine fLine in fLColl)
                {
                    string lineName = fLine.CodeName;

                    Point3dCollection pointsInLine = new Point3dCollection();

                    FeatureLinePointCollection fLPointColl = fLine.FeatureLinePoints;
                    foreach (FeatureLinePoint fLPoint in fLPointColl)
                    {
                        Point3d pt = fLPoint.XYZ;
                        // Each point is copied into a new Point3d so the collection owns
                        // independent values.
                        pointsInLine.Add(new Point3d(pt.X, pt.Y, pt.Z));

                        if (fLPoint.IsBreak)
                        {
                            bool isClosed = false;   // No need to close the polyline from first to last point
                            uint layerId = this.GetLayerID(layerNamePrefix + fLine.CodeName, (global::Trimble.Vce.Core.Components.Project)m_TargetData.Project);
                            createBreakLineFromPoints(pointsInLine, isClosed, Color.Blue, layerId, lineName);

                            // Starting a new collection keeps the points already passed to the
                            // finished breakline separate from the next segment.
                            pointsInLine = new Point3dCollection();
                        }
                    }

                    if (pointsInLine.Count > 0)
                    {
                        bool isClosed = false;   // No need to close the polyline from first to last point
                        uint layerId = this.GetLayerID(layerNamePrefix + fLine.CodeName, (global::Trimble.Vce.Core.Components.Project)m_TargetData.Project);
                        createBreakLineFromPoints(pointsInLine, isClosed, Color.Blue, layerId, lineName);

                        pointsInLine = new Point3dCollection();
                    }
                }
            }
        }
        /// <summary>
        /// Copies the subassembly's name onto the intermediate object; if the id does not open as a
        /// Subassembly, the name is left unchanged.
        /// </summary>
        private void translateSubAssembly(AppliedSubassembly dbAppliedSubassembly, Autodesk.Civil.Roadway.DatabaseServices.AppliedSubassembly appliedSubassembly)
        {
            DBObject obj = m_trans.GetObject(appliedSubassembly.SubassemblyId, OpenMode.ForWrite);

            Autodesk.Civil.Roadway.DatabaseServices.Subassembly subassembly = obj as Autodesk.Civil.Roadway.DatabaseServices.Subassembly;
            if (subassembly == null)
            {
                return;
            }


            dbAppliedSubassembly.Name = subassembly.Name;
        }

        /// <summary>
        /// Creates one breakline per calculated link, named by its corridor codes and placed on a
        /// layer derived from corridor, subassembly and codes.
        /// </summary>
        private void createBreakLinesFromLinks(AppliedSubassembly dbAppliedSubssembly, Baseline baseline, Color color)
        {
            RawDataBlock dataBlock = m_TargetData.ImportedFile as RawDataBlock;
            foreach (CalculatedLink calculatedLink in dbAppliedSubssembly.CalculatedLinks)
            {
                m_NumLinksCalculated++;

                // Recomputed for every link because the code suffix below differs per link.
                string layerName = mCorridor.Name + "_SA_" + dbAppliedSubssembly.Name;
                if (Count == 1)
                {
                    layerName = "SA_" + dbAppliedSubssembly.Name;                    
                }
                string strCode = "";
                foreach (string code in calculatedLink.CorridorCodes)
                {
                    // Codes are joined with a trailing space each: codes "Top" and "Pave" give
                    // "Top Pave ", and with corridor "Road" and subassembly "Lane" the layer
                    // becomes "Road_SA_LaneTop Pave ".
                    strCode = strCode + code + " ";
                }
                if (strCode.Length == 0)
                {
                    // A link with no codes is named "<no code>", but its layer keeps the plain
                    // prefix without that text.
                    strCode = "<no code>";
                }
                else
                {
                    layerName = layerName + strCode;
                }
                uint layerId = this.GetLayerID(layerName, (global::Trimble.Vce.Core.Components.Project)m_TargetData.Project);


                Breakline breakline = (Breakline)m_wv.Add(typeof(Breakline));
                breakline.Sharpness = DTMSharpness.Automatic;
                breakline.Color = color;
                breakline.Layer = layerId;
                breakline.Name = strCode;
                dataBlock.RelatedObjects.Add((breakline as global::Trimble.Vce.ForeignCad.EntityBase).SerialNumber);

                // Now cycle thru the points
                foreach (CalculatedPoint calculatedPoint in calculatedLink.CalculatedPoints)
                {
                    m_NumPointsCalculated++;

                    Point3d point = calculatedPoint.StationOffsetElevationToBaseline;
                    // The baseline converts station, offset and elevation into world XYZ, which is
                    // then converted to normalized units before being appended.
                    Point3d point3d = UnitsTools.ToNormalizedUnit(baseline.StationOffsetElevationToXYZ(ref point));
                    breakline.Append(new Point3D(point3d.X, point3d.Y, point3d.Z));
                }
            }
        }
        /// <summary>
        /// Case-insensitive linear search of the project's layers by name, so "abc" and "ABC" map
        /// to the same layer. A missing layer is created with default display settings, so repeated
        /// calls with the same name reuse one layer. The serial number is returned in both cases.
        /// </summary>
        private uint GetLayerID(String layerName, global::Trimble.Vce.Core.Components.Project project)
        {
            LayerCollection layerCollection = project.GetMemberContainer(global::Trimble.Vce.Interfaces.Client.MandatoryContainers.Layers) as LayerCollection;

            Layer layer = null;
            foreach (Layer cLayer in layerCollection)
            {
                if (String.Compare(cLayer.Name, layerName, true) == 0)
                {
                    layer = cLayer;
                    break;
                }
            }

            if (layer == null)
            {
                // The new layer's settings are applied after it is added to the collection.
                layer = (Layer)layerCollection.Add(typeof(Layer).GUID);
                layer.Name = layerName;
                layer.DefaultColor = Color.White;
                layer.LineStyle = 7;
                layer.Locked = false;
                layer.Frozen = false;
            }
            return layer.SerialNumber;
        }
    }
    /// <summary>
    /// Copies the four vertices of an AutoCAD trace into trace data and creates one entity from it;
    /// obj must be a Trace or the first GetPointAt call throws.
    /// </summary>
    public class DwgTraceTranslator : ADwgCommonObjectTranslator
    {
        public override uint Translate(DBObject obj, IImportSource source, IImportTarget target)
        {
            Trace trace = obj as Trace;

            global::Trimble.Vce.ForeignCad.Trace.TraceData dbTrace = new global::Trimble.Vce.ForeignCad.Trace.TraceData();

            // Trace geometry

            Point3d p0 = UnitsTools.ToNormalizedUnit(trace.GetPointAt(0));
            Point3d p1 = UnitsTools.ToNormalizedUnit(trace.GetPointAt(1));
            Point3d p2 = UnitsTools.ToNormalizedUnit(trace.GetPointAt(2));
            Point3d p3 = UnitsTools.ToNormalizedUnit(trace.GetPointAt(3));

            // The vertices are converted to normalized units before being copied into the target's
            // point type.
            dbTrace.m_Point0 = new global::Trimble.Vce.Geometry.Point3D(p0.X, p0.Y, p0.Z);
            dbTrace.m_Point1 = new global::Trimble.Vce.Geometry.Point3D(p1.X, p1.Y, p1.Z);
            dbTrace.m_Point2 = new global::Trimble.Vce.Geometry.Point3D(p2.X, p2.Y, p2.Z);
            dbTrace.m_Point3 = new global::Trimble.Vce.Geometry.Point3D(p3.X, p3.Y, p3.Z);

            // Linear and viewable properties are applied to the data before CreateEntity, since
            // the entity is built from the filled-in data.
            this.applyLinearData(obj as Entity, target, dbTrace);
            this.applyViewableData(obj as Entity, target, dbTrace);

            global::Trimble.Vce.Interfaces.SnapIn.ISnapIn entity = target.CreateEntity(dbTrace);

            return entity.SerialNumber;
        }
    }

    /// <summary>
    /// Copies multiline text geometry, contents and style into text data and creates one entity;
    /// import errors are logged and reported as serial 0.
    /// </summary>
    public class DwgMTextTranslator : ADwgCommonObjectTranslator
    {
        public override uint Translate(DBObject obj, IImportSource source, IImportTarget target)
        {
            try
            {
                MText mtext = obj as MText;

                global::Trimble.Vce.ForeignCad.MText.MTextData dbMText = new global::Trimble.Vce.ForeignCad.MText.MTextData();

                this.applyViewableData(obj as Entity, target, dbMText);

                // Hack to get around elevation being null -- null breaks the rendering
                dbMText.m_EntityThickness = 0.0;

                // extrusion vector

                double[] normal = mtext.Normal.ToArray();
                // The normal's three components become the extrusion vector unchanged, with no
                // unit conversion.
                dbMText.m_Normal = new global::Trimble.Vce.Geometry.Vector3D(normal[0], normal[1], normal[2]);

                // Height, location and width are lengths and are normalized, while rotation,
                // spacing factor and the enumerated settings are copied as they are.
                dbMText.m_Height = UnitsTools.ToNormalizedUnit(mtext.TextHeight);

                // contents
                Point3d p0 = UnitsTools.ToNormalizedUnit(mtext.Location);
                double[] loc = p0.ToArray();

                dbMText.m_Point0 = new global::Trimble.Vce.Geometry.Point3D(loc[0], loc[1], loc[2]);
                dbMText.m_TextString = mtext.Contents;
                dbMText.m_AttachPoint = mtext.Attachment;
                dbMText.m_DrawDirection = mtext.FlowDirection;
                dbMText.m_LineSpacingStyle = mtext.LineSpacingStyle;
                dbMText.m_LineWidth = UnitsTools.ToNormalizedUnit(mtext.Width);
                dbMText.m_LineSpacingFactor = mtext.LineSpacingFactor;
                dbMText.m_Rotation = mtext.Rotation;

                // text style
               
                string textStyleName;

                // If reading the style name throws, an empty name is passed to GetTextStyleIndex
                // instead of aborting the translation.
                try
                {
                    // This property fails if the MText does not have a valid text style (?!)
                    textStyleName = mtext.TextStyleName;
                }
                catch
                {
                    textStyleName = string.Empty;
                }

                dbMText.m_TextStyleSerial = target.GetTextStyleIndex(textStyleName);

                global::Trimble.Vce.Interfaces.SnapIn.ISnapIn entity = target.CreateEntity(dbMText);

                return entity.SerialNumber;
            }
            catch(global::Trimble.Vce.ForeignCad.ForeignCadImportException ex)
            {
                string errorMessage = AeccTBCImportRes.AECC_TBCI_ERROR_ACAD_GENERIC_TRANSLATION_ERROR_FORMAT;

                // The message combines the exception text with the source object's id so the
                // failing object can be located.
                string formattedError = string.Format(errorMessage, ex.Message, obj.Id.ToString());

                this.logErrorMessage(formattedError);

                // 0 signals that no entity was created.
                return 0;
            }
        }
    }
}
