/*
 * Answers how alignments, profiles and corridors in the active drawing relate to intersection
 * objects. Some checks only read an object's own update mode and type. The rest scan every
 * intersection id that the active civil document returns, open each intersection read-only in a
 * transaction on the active document's database, and compare its stored ids with the argument's
 * id: corridor id, curb-return region ids, or left and right offset road ids. AlignmentIXId and
 * ProfileIXId choose between the region search and the offset search by object type. The class has
 * no fields, so nothing carries over between calls.
 */
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.Roadway.DatabaseServices;
using Autodesk.Civil.Land.DatabaseServices;
using Alignment = Autodesk.Civil.DatabaseServices.Alignment;
using Profile = Autodesk.Civil.DatabaseServices.Profile;

namespace Autodesk.Civil.Windows
{
    public class IntersectionUtil
    {
        /// <summary>
        /// True only when the alignment is non-null, in dynamic update mode and of curb-return
        /// type. A null argument yields false instead of throwing, and the nested ifs read the type
        /// only for dynamic alignments.
        /// </summary>
        public static bool IsDynamicCurbReturnAlignment(Alignment align)
        {
            bool bResult = false;

            if ( align != null )
                if ( align.UpdateMode == AlignmentUpdateType.Dynamic )
                    if ( align.AlignmentType == AlignmentType.CurbReturn )
                    {
                        bResult = true;
                    }

            return bResult;
        }


        /// <summary>
        /// Same three-step test as the curb-return check, but it accepts offset-type alignments;
        /// null or non-dynamic alignments give false.
        /// </summary>
        public static bool IsDynamicOffsetAlignment( Alignment align )
        {
            bool bResult = false;

            if ( align != null)
                if ( align.UpdateMode == AlignmentUpdateType.Dynamic )
                    if (align.AlignmentType == AlignmentType.Offset)
                    {
                        bResult = true;
                    }

            return bResult;
        }


        /// <summary>
        /// Profile form of the curb-return test: non-null, dynamic update mode and curb-return
        /// profile type are all required for true.
        /// </summary>
        public static bool IsDynamicCurbReturnProfile(Profile prof)
        {
            bool bResult = false;

            if ( prof != null )
                if (prof.UpdateMode == ProfileUpdateType.Dynamic)
                    if (prof.ProfileType == ProfileType.CurbReturnProfile)
                    {
                        bResult = true;
                    }

            return bResult;
        }


        /// <summary>
        /// Profile form of the offset test; any other profile type, a non-dynamic mode or null
        /// gives false.
        /// </summary>
        public static bool IsDynamicOffsetProfile(Profile prof)
        {
            bool bResult = false;

            if ( prof != null )
                if ( prof.UpdateMode == ProfileUpdateType.Dynamic )
                    if ( prof.ProfileType == ProfileType.OffsetProfile )
                    {
                        bResult = true;
                    }

            return bResult;
        }


        /// <summary>
        /// A null corridor returns false without touching the document. Otherwise each intersection
        /// gets its own transaction, and the scan stops at the first one whose CorridorId equals
        /// the corridor's ObjectId.
        /// </summary>
        public static bool IsIXCorridor( Corridor corridor )
        {
            bool bResult = false;

            if ( corridor != null )
            {
                ObjectIdCollection ixs = CivilApplication.ActiveDocument.GetIntersectionIds();
                foreach( ObjectId id in ixs )
                {
                    // The database is fetched again on every pass, so the scan assumes the active
                    // document stays the same while it runs.
                    Database dbCurrDwg = AcadApp.DocumentManager.MdiActiveDocument.Database;
                    TransactionManager tm = dbCurrDwg.TransactionManager;
                    // The transaction is started outside the using header but disposed by it, so
                    // it ends on both commit paths and on an exception.
                    Transaction tr = tm.StartTransaction();
                    using (tr)
                    {
                        // The as cast gives null for ids that open as another object type, and
                        // those ids are skipped.
                        Intersection ix = tr.GetObject( id, OpenMode.ForRead ) as Intersection;
                        if ( ix != null )
                        {
                            ObjectId idCorridor = ix.CorridorId;
                            ObjectId idThis = corridor.ObjectId;
                            if ( idCorridor == idThis )
                            {
                                bResult = true;
                                // Commit comes before break because break leaves the using block,
                                // and in AutoCAD disposing an uncommitted transaction aborts it.
                                tr.Commit();
                                break;
                            }
                        }
                        tr.Commit();
                    }
                }
                
            }

            return bResult;
        }


        /// <summary>
        /// align is not null-tested: its Id is read for each region, so it must be non-null
        /// whenever the drawing holds an intersection that has regions. With no intersections the
        /// method returns false.
        /// </summary>
        public static bool IsIXCRAlignment( Alignment align )
        {
            bool bResult = false;

            ObjectIdCollection ixs = CivilApplication.ActiveDocument.GetIntersectionIds();

            Database dbCurrDwg = AcadApp.DocumentManager.MdiActiveDocument.Database;
            TransactionManager tm = dbCurrDwg.TransactionManager;
            // A single transaction covers the whole scan here, unlike the per-intersection
            // transactions in most other methods.
            using ( Transaction tr = tm.StartTransaction() )
            {
                foreach ( ObjectId ixid in ixs )
                {
                    Intersection ix = tr.GetObject( ixid, OpenMode.ForRead ) as Intersection;
                    if ( ix != null )
                    {
                        IntersectionRegionCollection regions = ix.IntersectionRegions;
                        foreach ( IntersectionRegion region in regions )
                        {
                            if ( region.CurbReturnAlignmentId == align.Id )
                            {
                                bResult = true;
                                // This break leaves only the region loop; the bResult check below
                                // then leaves the intersection loop.
                                break;
                            }
                        }
                    }
                    if ( bResult )
                    {
                        break;
                    }
                }
                // Reached on both the found and not-found paths, because the breaks leave the
                // loops but stay inside the using block.
                tr.Commit();
            }

            return bResult;
        }


        /// <summary>
        /// Profile counterpart of IsIXCRAlignment: compares prof.Id with each region's
        /// CurbReturnProfileId in one transaction, so prof must be non-null once any region exists.
        /// </summary>
        public static bool IsIXCRProfile( Profile prof )
        {
            bool bResult = false;

            ObjectIdCollection ixs = CivilApplication.ActiveDocument.GetIntersectionIds();

            Database dbCurrDwg = AcadApp.DocumentManager.MdiActiveDocument.Database;
            TransactionManager tm = dbCurrDwg.TransactionManager;
            using ( Transaction tr = tm.StartTransaction() )
            {
                foreach ( ObjectId ixid in ixs )
                {
                    Intersection ix = tr.GetObject( ixid, OpenMode.ForRead ) as Intersection;
                    if ( ix != null )
                    {
                        IntersectionRegionCollection regions = ix.IntersectionRegions;
                        foreach ( IntersectionRegion region in regions )
                        {
                            if ( region.CurbReturnProfileId == prof.Id )
                            {
                                bResult = true;
                                break;
                            }
                        }
                    }
                    if ( bResult )
                    {
                        break;
                    }
                }
                tr.Commit();
            }

            return bResult;
        }


        /// <summary>
        /// Test how many intersections a given IX offset alignment belongs to
        /// </summary>
        public static int NumOffsetBelongsToIX( Alignment align )
        {
            // Counts matching roads, not intersections. Every road whose left or right offset
            // alignment id equals the argument adds one, and the scan never stops early, so an
            // alignment used by two roads of one intersection gives 2. Zero means no road
            // references it.
            int iResult = 0;

            ObjectIdCollection ixs = CivilApplication.ActiveDocument.GetIntersectionIds();
            foreach ( ObjectId ix in ixs )
            {
                // align.ObjectId is read on every pass, so align must be non-null whenever any
                // intersection id exists.
                ObjectId idOffset = align.ObjectId;
                Database dbCurrDwg = AcadApp.DocumentManager.MdiActiveDocument.Database;
                TransactionManager tm = dbCurrDwg.TransactionManager;
                Transaction tr = tm.StartTransaction();
                // The finally block disposes the transaction whether the read succeeds or throws;
                // Commit runs only on the normal path.
                try
                {
                    Intersection theIx = tr.GetObject( ix, OpenMode.ForRead ) as Intersection;
                    if ( theIx != null )
                    {
                        IntersectionRoadCollection roads = theIx.IntersectionRoads;
                        foreach(IntersectionRoad road in roads )
                        {
                            // Because of the ||, a road that uses the alignment as both its left
                            // and right offset still adds only one.
                            if ( road.OffsetLeftAlignmentId == idOffset  || road.OffsetRightAlignmentId == idOffset )
                            {
                                iResult++;
                            }
                        }
                    }
                    tr.Commit();
                }
                finally
                {
                    if (tr != null)
                        tr.Dispose();
                }
            }

            return iResult;
        }

        /// <summary>
        /// Gives the same count as the one-argument overload and also reports an intersection
        /// through idIx. idIx is overwritten on each match, so with several matches it holds the
        /// last matching intersection in collection order. Example: matches in the first and third
        /// intersections give a count of 2 and the third intersection's id.
        /// </summary>
        public static int NumOffsetBelongsToIX( Alignment align, out ObjectId idIx )
        {
            // An out parameter must be assigned on every path, and Null is what the caller sees
            // when no road matches.
            idIx = ObjectId.Null;
            int iResult = 0;

            ObjectIdCollection ixs = CivilApplication.ActiveDocument.GetIntersectionIds();
            foreach( ObjectId ix in ixs )
            {
                ObjectId idOffset = align.ObjectId;
                Database dbCurrDwg = AcadApp.DocumentManager.MdiActiveDocument.Database;
                TransactionManager tm = dbCurrDwg.TransactionManager;
                Transaction tr = tm.StartTransaction();
                try
                {
                    Intersection theIx = tr.GetObject( ix, OpenMode.ForRead ) as Intersection;
                    if ( theIx != null )
                    {
                        IntersectionRoadCollection roads = theIx.IntersectionRoads;
                        foreach(IntersectionRoad road in roads )
                        {
                            if ( road.OffsetLeftAlignmentId == idOffset  || road.OffsetRightAlignmentId == idOffset )
                            {
                                idIx = ix;
                                iResult++;
                            }
                        }
                    }
                    tr.Commit();
                }
                finally
                {
                    if (tr != null)
                        tr.Dispose();
                }
            }

            return iResult;
        }


        /// <summary>
        /// Test how many intersections a given IX offset profile belongs to
        /// </summary>
        public static int NumOffsetBelongsToIX( Profile prof )
        {
            // Profile version of the road count: the profile's id is compared with each road's
            // left and right offset profile ids across all intersections, with no early exit.
            int iResult = 0;

            ObjectIdCollection ixs = CivilApplication.ActiveDocument.GetIntersectionIds();
            foreach ( ObjectId ix in ixs )
            {
                // prof.ObjectId is read inside the loop, so prof must be non-null whenever any
                // intersection id exists.
                ObjectId idOffset = prof.ObjectId;
                Database dbCurrDwg = AcadApp.DocumentManager.MdiActiveDocument.Database;
                TransactionManager tm = dbCurrDwg.TransactionManager;
                Transaction tr = tm.StartTransaction();
                try
                {
                    Intersection theIx = tr.GetObject( ix, OpenMode.ForRead ) as Intersection;
                    if ( theIx != null )
                    {
                        IntersectionRoadCollection roads = theIx.IntersectionRoads;
                        foreach ( IntersectionRoad road in roads )
                        {
                            if ( road.OffsetLeftProfileId == idOffset || road.OffsetRightProfileId == idOffset )
                            {
                                iResult++;
                            }
                        }
                    }
                    tr.Commit();
                }
                finally
                {
                    if (tr != null)
                        tr.Dispose();
                }
            }

            return iResult;
        }

        /// <summary>
        /// Test how many intersections a given IX offset profile belongs to
        /// </summary>
        public static int NumOffsetBelongsToIX( Profile prof, out ObjectId idIx )
        {
            // idIx ends as the last intersection with a matching road, or Null. ProfileIXId relies
            // only on this value and discards the count.
            idIx = ObjectId.Null;
            int iResult = 0;

            ObjectIdCollection ixs = CivilApplication.ActiveDocument.GetIntersectionIds();
            foreach ( ObjectId ix in ixs )
            {
                ObjectId idOffset = prof.ObjectId;
                Database dbCurrDwg = AcadApp.DocumentManager.MdiActiveDocument.Database;
                TransactionManager tm = dbCurrDwg.TransactionManager;
                Transaction tr = tm.StartTransaction();
                try
                {
                    Intersection theIx = tr.GetObject( ix, OpenMode.ForRead ) as Intersection;
                    if ( theIx != null )
                    {
                        IntersectionRoadCollection roads = theIx.IntersectionRoads;
                        foreach (IntersectionRoad road in roads )
                        {
                            if ( road.OffsetLeftProfileId == idOffset  || road.OffsetRightProfileId == idOffset )
                            {
                                idIx = ix;
                                iResult++;
                            }
                        }
                    }
                    tr.Commit();
                }
                finally
                {
                    if (tr != null)
                        tr.Dispose();
                }
            }

            return iResult;
        }


        /// <summary>
        /// Returns the first intersection, in collection order, that has a region whose curb-return
        /// alignment id equals align's id, or ObjectId.Null when none does. bFound carries the
        /// match out of the region loop, since that inner break cannot leave the outer loop.
        /// </summary>
        public static ObjectId IXIdFromCurbReturnAlignment( Alignment align )
        {
            ObjectId idIntersection = ObjectId.Null;
            ObjectIdCollection ixs = CivilApplication.ActiveDocument.GetIntersectionIds();
            bool bFound = false;
            foreach ( ObjectId ixid in ixs )
            {
                ObjectId idAlignment = align.ObjectId;

                Database dbCurrDwg = AcadApp.DocumentManager.MdiActiveDocument.Database;
                TransactionManager tm = dbCurrDwg.TransactionManager;
                Transaction tr = tm.StartTransaction();
                try
                {
                    Intersection ix = tr.GetObject( ixid, OpenMode.ForRead ) as Intersection;
                    if ( ix != null )
                    {
                        IntersectionRegionCollection regions = ix.IntersectionRegions;
                        foreach ( IntersectionRegion region in regions )
                        {
                            if ( region.CurbReturnAlignmentId == idAlignment )
                            {
                                idIntersection = ixid;
                                bFound = true;
                                break;
                            }
                        }
                    }
                    // Committed on both the found and not-found paths, before the outer loop tests
                    // bFound.
                    tr.Commit();
                }
                finally
                {
                    if (tr != null)
                        tr.Dispose();
                }

                // Checked after the finally has disposed this pass's transaction, so stopping here
                // leaves no transaction open.
                if ( bFound )
                    break;
            }

            return idIntersection;
        }

        /// <summary>
        /// Chooses the lookup by alignment type. Curb-return alignments get the first intersection
        /// with a matching region, and offset alignments get the last intersection found by the
        /// counting overload. Any other type, or null, returns ObjectId.Null. Update mode is not
        /// checked.
        /// </summary>
        public static ObjectId AlignmentIXId( Alignment align )
        {
            ObjectId idIntersection = ObjectId.Null;

            if ( align != null )
            {
                if ( align.AlignmentType == AlignmentType.CurbReturn )
                {
                    idIntersection = IXIdFromCurbReturnAlignment( align );
                }
                else if ( align.AlignmentType == AlignmentType.Offset )
                {
                    // The out argument writes straight into idIntersection and the count is
                    // discarded; if no road matches, the overload sets the id to Null.
                    NumOffsetBelongsToIX( align, out idIntersection );
                }
            }

            return idIntersection;
        }

        /// <summary>
        /// Profile counterpart of IXIdFromCurbReturnAlignment: the first intersection with a region
        /// whose CurbReturnProfileId equals the profile's id, or Null. It uses the same bFound
        /// handoff to end the outer loop after disposal.
        /// </summary>
        public static ObjectId IXIdFromCurbReturnProfile(Profile prof)
        {
            ObjectId idIntersection = ObjectId.Null;
            ObjectIdCollection ixs = CivilApplication.ActiveDocument.GetIntersectionIds();
            bool bFound = false;
            foreach (ObjectId ixid in ixs)
            {
                ObjectId idProfile = prof.ObjectId;

                Database dbCurrDwg = AcadApp.DocumentManager.MdiActiveDocument.Database;
                TransactionManager tm = dbCurrDwg.TransactionManager;
                Transaction tr = tm.StartTransaction();
                try
                {
                    Intersection ix = tr.GetObject(ixid, OpenMode.ForRead) as Intersection;
                    if (ix != null)
                    {
                        IntersectionRegionCollection regions = ix.IntersectionRegions;
                        foreach (IntersectionRegion region in regions)
                        {
                            if (region.CurbReturnProfileId == idProfile)
                            {
                                idIntersection = ixid;
                                bFound = true;
                                break;
                            }
                        }
                    }
                    tr.Commit();
                }
                finally
                {
                    if (tr != null)
                        tr.Dispose();
                }

                if (bFound)
                    break;
            }

            return idIntersection;
        }

        /// <summary>
        /// Retrieves the ObjectId of the intersection associated with a "profile"
        /// </summary>
        public static ObjectId ProfileIXId( Profile prof )
        {
            // Same dispatch as AlignmentIXId for profiles. Curb-return profiles use the region
            // search, offset profiles take the counting overload's out id, and any other type or
            // null gives Null.
            ObjectId idIntersection = ObjectId.Null;

            if ( prof != null )
            {
                if ( prof.ProfileType == ProfileType.CurbReturnProfile )
                {
                    idIntersection = IXIdFromCurbReturnProfile( prof );
                }
                else if ( prof.ProfileType == ProfileType.OffsetProfile )
                {
                    NumOffsetBelongsToIX( prof, out idIntersection );
                }
            }

            return idIntersection;
        }


        /// <summary>
        /// Returns the first intersection whose CorridorId equals idCorridor, or Null. It takes an
        /// id, so there is no null object to test. Passing ObjectId.Null matches the first
        /// intersection that has no corridor.
        /// </summary>
        public static ObjectId CorridorIXId( ObjectId idCorridor )
        {
            ObjectId idResult = ObjectId.Null;

            ObjectIdCollection ixs = CivilApplication.ActiveDocument.GetIntersectionIds();
            foreach( ObjectId ixid in ixs )
            {
                Database dbCurrDwg = AcadApp.DocumentManager.MdiActiveDocument.Database;
                TransactionManager tm = dbCurrDwg.TransactionManager;
                Transaction tr = tm.StartTransaction();
                try
                {
                    Intersection ix = tr.GetObject( ixid, OpenMode.ForRead ) as Intersection;
                    if ( ix != null )
                    {
                        if ( ix.CorridorId == idCorridor )
                        {
                            // ix was opened from ixid, so this is the same id as the loop
                            // variable.
                            idResult = ix.ObjectId;
                            // Committed before break because the finally only disposes; on this
                            // path the commit below is skipped.
                            tr.Commit();
                            break;
                        }
                    }
                    tr.Commit();
                }
                finally
                {
                    if (tr != null)
                        tr.Dispose();
                }
            }

            return idResult;
        }


        /// <summary>
        /// Counts intersections whose CorridorId equals the corridor's ObjectId. Unlike
        /// IsIXCorridor, it scans them all. A null corridor gives 0, and a drawing with no
        /// intersections also gives 0.
        /// </summary>
        public static int NumIXsInCorridor( Corridor corridor )
        {
            int iResult = 0;

            if ( corridor != null )
            {
                ObjectIdCollection ixs = CivilApplication.ActiveDocument.GetIntersectionIds();
                foreach( ObjectId ixid in ixs )
                {
                    Database dbCurrDwg = AcadApp.DocumentManager.MdiActiveDocument.Database;
                    TransactionManager tm = dbCurrDwg.TransactionManager;
                    Transaction tr = tm.StartTransaction();
                    try
                    {
                        Intersection ix = tr.GetObject( ixid, OpenMode.ForRead ) as Intersection;
                        if ( ix != null )
                        {
                            ObjectId idCorridor = ix.CorridorId;
                            // Intersections without a corridor are skipped before the comparison,
                            // so a corridor whose own ObjectId is Null never matches them.
                            if ( idCorridor.IsNull == false )
                            {
                                ObjectId idThis = corridor.ObjectId;
                                if ( idCorridor == idThis )
                                {
                                    iResult++;
                                }
                            }
                        }
                        tr.Commit();
                    }
                    finally
                    {
                        if (tr != null)
                            tr.Dispose();
                    }
                }
            }

            return iResult;
        }
    }
}
