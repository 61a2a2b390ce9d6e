/*
 * Converts a Civil alignment into a Trimble profile view: its horizontal alignment is rebuilt
 * element by element, and one vertical alignment is copied from each profile of the alignment.
 * Sub-entities are walked in order. Arcs are appended from chord, radius and turn side, lines from
 * bearing and length, single-centre spirals directly, and other spirals as ten sampled lines.
 * Profiles are read through the source's active transaction, with their stations shifted by the
 * horizontal reference station and their colour taken from the proposed display style or its
 * layer. The horizontal alignment's serial number is returned, or 0 for a broken reference.
 */
using System;

using Autodesk.AutoCAD.DatabaseServices;
using CivilDbAux = Autodesk.Civil.DatabaseServices;
using CivilLandDbAux = Autodesk.Civil.DatabaseServices;
using Trimble_Interfaces=Trimble.Vce.Interfaces;
using Trimble_Geometry=Trimble.Vce.Geometry;
using Trimble_Alignment=Trimble.Vce.Alignment;
using Trimble_Parameters = Trimble.Vce.Alignment.Parameters;
using Trimble_SnapIn=Trimble.Vce.Interfaces.SnapIn;
using Trimble.Vce.ForeignCad;

namespace Autodesk.Aecc.Trimble.Import
{ 
    public class DwgAlignmentObjectTranslator : ADwgCommonObjectTranslator
    {
        #region IDwgObjectTranslator Members

        /// <summary>
        /// Expects obj to be a Civil alignment, and source to expose the transaction the drawing
        /// objects are read through. Every created object (the profile view and each vertical
        /// alignment) is added to the imported file's related objects.
        /// </summary>
        public override uint Translate(DBObject obj, IImportSource source, IImportTarget target)
        {
            CivilLandDbAux.Alignment alignment = obj as CivilLandDbAux.Alignment;
            CivilLandDbAux.AlignmentEntityCollection alignEntities = alignment.Entities;

            // A reference object with no entities cannot be rebuilt. An error naming the alignment
            // is logged and 0 is returned before any target object is created.
            if ( alignment.IsReferenceObject &&
                           0 == alignEntities.Count)
            {
                logErrorMessage(AeccTBCImportRes.AECC_TBCI_BROKEN_REFERENCE + alignment.Name, 0);
                return 0;
            }

            String dispMsg = AeccTBCImportRes.AECC_TBCI_IMPORTING_ALIGNMENT + alignment.Name;
            reportProgressMessage(dispMsg);

            // The profile view is created in the project's mandatory alignments container. The
            // horizontal alignment used below belongs to it, and vertical alignments are later
            // added to it as children.
            Trimble_SnapIn.IMemberManagement mman = target.Project.GetMemberContainer(Trimble_Interfaces.Client.MandatoryContainers.Alignments);
            Trimble_Alignment.ProfileView pView = (Trimble_Alignment.ProfileView)mman.Add(typeof(Trimble_Alignment.ProfileView));

            ((Trimble_SnapIn.IHasRelatedObjects)target.ImportedFile).RelatedObjects.Add(pView.SerialNumber);

            Trimble_Alignment.HorizontalAlignment hAlign = pView.HorizontalAlignment;
            hAlign.GeometryType = Trimble_Alignment.AlignmentGeometryType.Chord;
            hAlign.Name = alignment.Name;
            hAlign.Color = System.Drawing.Color.Red;
            hAlign.Layer = target.GetLayerIndex(alignment.Layer);
            // The reference location is the start point of the first sub-entity of the entity with
            // order 0; it is only set when the collection is not empty.
            CivilLandDbAux.AlignmentEntity curEntity = null;
            if (alignEntities.Count > 0)
            {
                curEntity = alignEntities.GetEntityByOrder(0);
                hAlign.ReferenceLocation = new Trimble_Geometry.Point3D(
                    UnitsTools.ToNormalizedUnit(curEntity[0].StartPoint.X),
                    UnitsTools.ToNormalizedUnit(curEntity[0].StartPoint.Y));
            }

            int i;
            CivilLandDbAux.AlignmentSubEntity curSub;
            int numSubs, j;

            // Entities are fetched by their order rather than by collection position, so elements
            // are appended in that order. A null entity ends the walk early.
            for (i = 0; i < alignEntities.Count; i++)
            {
                try
                {
                    curEntity = alignEntities.GetEntityByOrder(i);
                    if (null == curEntity)
                        break;
                }
                catch { }

                numSubs = curEntity.SubEntityCount;
                curSub = null;

                // Each sub-entity is appended to the end of the horizontal alignment, so the order
                // of these calls defines the rebuilt geometry. Any type other than arc or line is
                // treated as a spiral.
                for (j = 0; j < numSubs; j++)
                {
                    curSub = curEntity[j];
                    if (curSub.SubEntityType == CivilLandDbAux.AlignmentSubEntityType.Arc)
                    {
                        CivilLandDbAux.AlignmentSubEntityArc subArc = curSub as CivilLandDbAux.AlignmentSubEntityArc;
                        // An arc whose chord length is not positive is not appended. A warning
                        // naming its end points is logged against the horizontal alignment's
                        // serial number instead.
                        if (subArc.ChordLength > 0.0)
                        {
                            Trimble_Parameters.Distance CurveLength = new Trimble_Parameters.Distance(
                                UnitsTools.ToNormalizedUnit(subArc.ChordLength));
                            Trimble_Parameters.Bearing CurveDirection = Trimble_Parameters.Bearing.FromNorthAzimuth(
                                subArc.ChordDirection);
                            Trimble_Parameters.Direction CurveTurnDirection = subArc.Clockwise ?
                                Trimble_Parameters.Direction.Right : Trimble_Parameters.Direction.Left;
                            Trimble_Parameters.ArcRadius CurveRadius = new Trimble_Parameters.ArcRadius(
                                UnitsTools.ToNormalizedUnit(subArc.Radius));
                            // Half the central angle from chord and radius: theta =
                            // asin((chord/2)/radius). With radius 10 and chord 10, theta =
                            // asin(0.5) = 30 degrees, so the arc delta is 60 degrees.
                            double theta = System.Math.Asin(CurveLength.Value / 2.0 / (double)CurveRadius);
                            // asin never exceeds 90 degrees, so an arc longer than half a circle
                            // takes the supplement. With radius 10 and length 40 (more than 31.4),
                            // theta becomes 150 degrees and the delta 300. Both values here are in
                            // drawing units, so skipping normalisation does not change the
                            // comparison.
                            if (subArc.Length > System.Math.PI * subArc.Radius)
                                theta = System.Math.PI - theta;
                            Trimble_Parameters.ArcDelta ArcDelta = new Trimble_Parameters.ArcDelta(theta * 2);
                            // The start tangent differs from the chord by half the central angle.
                            // The chord bearing is therefore turned by theta, in opposite senses
                            // for right and left turns, to give the direction AppendArc receives.
                            if (CurveTurnDirection == Trimble_Parameters.Direction.Right)
                                CurveDirection = new Trimble_Parameters.Bearing(CurveDirection.CartesianAngle + theta);
                            else
                                CurveDirection = new Trimble_Parameters.Bearing(CurveDirection.CartesianAngle - theta);
                            hAlign.AppendArc(CurveDirection, CurveRadius, ArcDelta, CurveTurnDirection);
                        }
                        else
                            logWarningMessage(string.Format(AeccTBCImportRes.AECC_TBCI_ZERO_LENGTH_CHORD_ALIGN,
                                subArc.StartPoint, subArc.EndPoint, alignment.Name), hAlign.SerialNumber);
                    }
                    else if (curSub.SubEntityType == CivilLandDbAux.AlignmentSubEntityType.Line)
                    {
                        CivilLandDbAux.AlignmentSubEntityLine subLine = curSub as CivilLandDbAux.AlignmentSubEntityLine;

                        Trimble_Parameters.Distance tbcDistance = new Trimble_Parameters.Distance(
                                UnitsTools.ToNormalizedUnit(curSub.Length));
                        Trimble_Parameters.Bearing direction = Trimble_Parameters.Bearing.FromNorthAzimuth(subLine.Direction);

                        hAlign.AppendLine(direction, tbcDistance);
                    }
                    else
                    {
                        CivilLandDbAux.AlignmentSubEntitySpiral subSpiral = curSub as CivilLandDbAux.AlignmentSubEntitySpiral;

                        // Single-centre spirals map directly onto AppendSpiral, using their start
                        // bearing, length, and entry and exit radii.
                        if (subSpiral.SpiralDefinition == CivilLandDbAux.AlignmentSubEntitySpiralType.SingleCenter)
                        {
                            Trimble_Parameters.Distance SpiralLength = new Trimble_Parameters.Distance(
                                UnitsTools.ToNormalizedUnit(subSpiral.Length));
                            Trimble_Parameters.Bearing StartDirection = Trimble_Parameters.Bearing.FromNorthAzimuth(
                                subSpiral.StartDirection);
                            Trimble_Parameters.ArcRadius RadiusIn = new Trimble_Parameters.ArcRadius(
                                UnitsTools.ToNormalizedUnit(subSpiral.RadiusIn));
                            Trimble_Parameters.ArcRadius RadiusOut = new Trimble_Parameters.ArcRadius(
                                UnitsTools.ToNormalizedUnit(subSpiral.RadiusOut));
                            Trimble_Parameters.Direction Direction = subSpiral.Direction == CivilLandDbAux.SpiralDirectionType.Right ?
                                Trimble_Parameters.Direction.Right : Trimble_Parameters.Direction.Left;
                            hAlign.AppendSpiral(StartDirection, SpiralLength, RadiusIn, RadiusOut, Direction);
                        }
                        else
                        {
                            // Ten steps of one tenth of the station range each. The loop stops
                            // half a step before EndStation, so floating-point drift cannot add
                            // an eleventh step.
                            double dStep = (subSpiral.EndStation - subSpiral.StartStation) * 0.1;
                            double dStation = subSpiral.StartStation;

                            // With stations 100 to 200, dStep is 10 and lines start at 100, 110,
                            // up to 190. At 200 the test 200 < 195 fails, which gives exactly ten
                            // lines.
                            while (dStation < subSpiral.EndStation - dStep * 0.5)
                            {
                                double dOffset = 0;
                                double dNorthing = 0;
                                double dEasting = 0;
                                double dAzimuth = 0;
                                double dNorthAzimuth = 0.00001;
                                Trimble_Parameters.Distance tbcDistance = new Trimble_Parameters.Distance(
                                     UnitsTools.ToNormalizedUnit(dStep));
                                // Each line takes the alignment's azimuth at the start station of
                                // its step and the step length, so the spiral is replaced by ten
                                // straight pieces. The returned easting and northing are not used.
                                alignment.PointLocation(dStation, dOffset, dNorthAzimuth,
                                                        ref dEasting, ref dNorthing, ref dAzimuth);
                                Trimble_Parameters.Bearing direction = Trimble_Parameters.Bearing.FromNorthAzimuth(dAzimuth);

                                hAlign.AppendLine(direction, tbcDistance);
                                dStation += dStep;
                            }
                        }
                    }
                }
            }

            // Profiles and styles are opened through the source's active transaction, which must
            // stay active for the whole loop. Nothing here commits or disposes it.
            Transaction tr = source.ActiveTransaction;

            ObjectIdCollection vertColIds = alignment.GetProfileIds();

            LayerTable lt = tr.GetObject(alignment.Database.LayerTableId, OpenMode.ForRead) as LayerTable;
            // Profile stations are offset by the horizontal reference station so the two
            // stationings line up. For example, a profile starting at 0 with a reference station
            // of 1000 begins at 1000.
            double dHorStartStation = hAlign.ReferenceStation;

            //reading all vertical alignments
            foreach (ObjectId vertColId in vertColIds)
            {
                CivilLandDbAux.Profile curVertCollection = tr.GetObject(vertColId, OpenMode.ForRead) as CivilLandDbAux.Profile;
                Trimble_Alignment.VerticalAlignment vertAlign = (Trimble_Alignment.VerticalAlignment)pView.Add(typeof(Trimble_Alignment.VerticalAlignment));

                ((Trimble_SnapIn.IHasRelatedObjects)target.ImportedFile).RelatedObjects.Add(vertAlign.SerialNumber);

                vertAlign.Name = curVertCollection.Name;
                vertAlign.BeginningStation = UnitsTools.ToNormalizedUnit(curVertCollection.StartingStation + dHorStartStation);
                // The elevation is sampled at the profile's own starting station, before the
                // offset, because ElevationAt works in the profile's stationing.
                vertAlign.BeginningElevation = UnitsTools.ToNormalizedUnit(curVertCollection.ElevationAt(curVertCollection.StartingStation));

                //Style Reading
                CivilLandDbAux.Styles.ProfileStyle vertAligStyle = tr.GetObject(curVertCollection.StyleId, OpenMode.ForRead) as CivilLandDbAux.Styles.ProfileStyle;
                // Layer and colour come from the proposed-profile display component of the
                // profile's style, not from the profile object itself.
                CivilDbAux.Styles.DisplayStyle dispStyle = vertAligStyle.GetDisplayStyleProfile(CivilLandDbAux.Styles.ProfileDisplayStyleProfileType.Proposed);
                vertAlign.Layer = target.GetLayerIndex(dispStyle.Layer);
                // A ByLayer colour is resolved by looking up the display layer's record in the
                // drawing's layer table, so the vertical alignment gets that layer's actual
                // colour.
                if (dispStyle.Color.ColorMethod == Autodesk.AutoCAD.Colors.ColorMethod.ByLayer)
                {
                    LayerTableRecord ltr = tr.GetObject(lt[dispStyle.Layer], OpenMode.ForRead) as LayerTableRecord;
                    vertAlign.Color = acadToTrimble(ltr.Color);
                }
                else
                {
                    vertAlign.Color = acadToTrimble(dispStyle.Color);
                }

                CivilLandDbAux.ProfileEntityCollection profileEntities = curVertCollection.Entities;
                // An empty profile sets processed at once, so the loop body never runs and the 0
                // is never looked up.
                bool processed = 0 == profileEntities.Count;
                uint processEnt = processed ? 0u : profileEntities.FirstEntity;

                // The profile entities are walked as a linked list from FirstEntity through
                // EntityAfter until LastEntity is reached. A profile with no entities is skipped;
                // a chain that never reaches LastEntity is not guarded against.
                while (!processed)
                {
                    CivilLandDbAux.ProfileEntity pEnt = profileEntities.EntityAtId(processEnt);

                    // A tangent contributes only its end point as a vertical intersection point. A
                    // symmetric parabola adds a PVI with one curve length, and an asymmetric one
                    // adds a PVI with both lengths. Other entity types append nothing, but the
                    // walk still advances.
                    if (pEnt.EntityType == CivilLandDbAux.ProfileEntityType.Tangent)
                    {
                        CivilLandDbAux.ProfileTangent vProfileTangent = pEnt as CivilLandDbAux.ProfileTangent;

                        vertAlign.AppendVPI(UnitsTools.ToNormalizedUnit(vProfileTangent.EndStation + dHorStartStation),
                                    UnitsTools.ToNormalizedUnit(vProfileTangent.EndElevation));
                    }
                    else if (pEnt.EntityType == CivilLandDbAux.ProfileEntityType.ParabolaSymmetric)
                    {
                        CivilLandDbAux.ProfileParabolaSymmetric vProfileParaSymmetric = pEnt as CivilLandDbAux.ProfileParabolaSymmetric;

                        vertAlign.AppendPIVC(UnitsTools.ToNormalizedUnit(vProfileParaSymmetric.PVIStation + dHorStartStation),
                                UnitsTools.ToNormalizedUnit(vProfileParaSymmetric.PVIElevation),
                                UnitsTools.ToNormalizedUnit(vProfileParaSymmetric.Length));
                    }
                    else if (pEnt.EntityType == CivilLandDbAux.ProfileEntityType.ParabolaAsymmetric)
                    {
                        CivilLandDbAux.ProfileParabolaAsymmetric vProfileParaAsymmetric = pEnt as CivilLandDbAux.ProfileParabolaAsymmetric;

                        vertAlign.AppendPIVC(UnitsTools.ToNormalizedUnit(vProfileParaAsymmetric.PVIStation + dHorStartStation),
                                UnitsTools.ToNormalizedUnit(vProfileParaAsymmetric.PVIElevation),
                                UnitsTools.ToNormalizedUnit(vProfileParaAsymmetric.AsymmetricLength1),
                                UnitsTools.ToNormalizedUnit(vProfileParaAsymmetric.AsymmetricLength2));
                    }

                    // The check comes after the entity is handled, so LastEntity itself is
                    // appended before the loop ends.
                    if (processEnt == profileEntities.LastEntity)
                        processed = true;
                    else
                        processEnt = pEnt.EntityAfter;
                }
            }

            return hAlign.SerialNumber;
        }

        #endregion
    }
}
