/*
 * Builds Civil 3D alignments, profiles, profile views and pressure pipe networks from polylines in
 * the drawing and from row data held in pelnonixMenu. CreatePressurePipes asks for an insertion
 * point and fills the static surface and part-list fields. Then, for each alignment name, it turns
 * a polyline on the layer of that name into an alignment and creates a surface profile, an empty
 * layout profile and a profile view, and records their ids in an AlignCollection. It then calls
 * CreatePipeNetwork, which lays pipe pieces of lengthTube along each row's station range below the
 * surface profile and adds PVIs to the layout profile. SetSurface and SetPressureParts must run
 * before CreatePipeNetwork, because it reads the static fields they fill.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Pipes.Properties;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;

namespace Pipes
{
    class Civil
    {
        /// <summary>
        /// Filled by SetSurface; used both to sample the surface profile and as the network's
        /// reference surface.
        /// </summary>
        public static ObjectId surfaceReference = ObjectId.Null;
        /// <summary>
        /// Pipe sizes from the catalog, filled by SetPressureParts and searched by
        /// findPipeByDiameter.
        /// </summary>
        public static List<PressurePartSize> pressurePipe;
        public static List<PressurePartSize> reducer;
        public static List<PressurePartSize> elbow;
        public static List<PressurePartSize> tee;
        public static List<PressurePartSize> wye;
        public static List<PressurePartSize> cross;
        public static List<PressurePartSize> cap;
        public static List<PressurePartSize> coupling;
        public static List<PressurePartSize> plug;
        public static List<PressurePartSize> valve;
        public static List<PressurePartSize> pump;
        public static List<PressurePartSize> hydrant;
        public static List<PressurePartSize> fitting;
        public static List<PressurePartSize> appurtenance;
        /// <summary>
        /// Insertion point for the next profile view. Because it is static, it keeps the last
        /// shifted value between calls when the point prompt is not accepted.
        /// </summary>
        public static Point3d profilePoint = new Point3d(0, 0, 0);
        /// <summary>
        /// Id of the part catalog found by name in SetPressureParts; each new network uses it as
        /// its current part list.
        /// </summary>
        public static ObjectId pressurePartList;
        /// <summary>
        /// Parsed with the invariant culture, so the setting must use '.' as the decimal separator.
        /// A string that does not parse throws on first use of the class.
        /// </summary>
        public static double distanceToSurface = double.Parse(Settings.Default.cover,
                    CultureInfo.InvariantCulture);
        public static double arcia = double.Parse(Settings.Default.arcia,
            CultureInfo.InvariantCulture);
        /// <summary>
        /// Length of one pipe piece in stations. It is also the divisor for the progress meter
        /// limit.
        /// </summary>
        public static double lengthTube = double.Parse(Settings.Default.lengthTube,
            CultureInfo.InvariantCulture);

        /// <summary>
        /// Runs the full import: point prompt, static setup, then alignment, profiles, view and
        /// network for each selected name in pelnonixMenu.selectAligNames.
        /// </summary>
        public static void CreatePressurePipes()
        {


            Balloon b = new Balloon();
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            b.StatusBarBalloon2lines("Vista de Perfil", "Seleccione el punto donde desea insertar las vistas de perfil");
           
            // The balloon is closed only when a point is accepted; otherwise profilePoint is left
            // unchanged.
            PromptPointResult pr = ed.GetPoint("Select point");

            if (pr.Status == PromptStatus.OK)
            {
                b.CloseBarBalloon();
                profilePoint = pr.Value;
            }

            // Both calls must come before the loop, since profile and network creation read
            // surfaceReference and pressurePartList.
            SetSurface();
            SetPressureParts();

            foreach (var align in pelnonixMenu.selectAligNames)
            {
                
                // The result is null when the selection fails and otherwise holds at most one
                // entity, so only pline[0] is ever used. Names without a matching polyline are
                // skipped.
                var pline = GetPolylinesOnLayer(align);
                if (pline == null || pline.Count == 0)
                {
                    continue;
                }

                PolylineOptions polyOptions;
                polyOptions = new PolylineOptions();
                polyOptions.AddCurvesBetweenTangents = false;
                // The source polyline is erased once it becomes the alignment.
                polyOptions.EraseExistingEntities = true;
                polyOptions.PlineId = pline[0].ObjectId;
                // Every database write for this alignment happens under this lock, including the
                // whole of CreatePipeNetwork.
                using (Application.DocumentManager.MdiActiveDocument.LockDocument())
                {
                    ObjectId alignId = Alignment.Create(CivilApplication.ActiveDocument, polyOptions, align, Settings.Default.alignSite,
                            Settings.Default.alignLayer, Settings.Default.alignStyle, Settings.Default.alignLabel);

                    // The profile is sampled from surfaceReference; CreatePipeNetwork later reads
                    // its ElevationAt to set pipe depth.
                    ObjectId surfaceProfileId = Profile.CreateFromSurface("Surface", alignId, surfaceReference,
                            StylesOpt.GetLayerIdFromName(Settings.Default.profileSurfaceLayer), StylesOpt.GetProfileStylesByName(Settings.Default.profileSurfaceStyle),
                            StylesOpt.GetProfileLabelsByName(Settings.Default.profileSurfaceLabel));
  
                    ObjectId profViewId = ProfileView.Create(alignId, profilePoint,"PV-"+align, StylesOpt.GetProfileViewBandsStyleByName(Settings.Default.profileViewBand),
                           StylesOpt.GetProfileViewStyleByName(Settings.Default.profileViewStyle));
                    // Views are stacked 250 units apart, e.g. the first at Y=500 and the next at
                    // Y=250.
                    profilePoint = new Point3d(profilePoint.X, profilePoint.Y - 250, profilePoint.Z);
                    ed.Regen();
                    ed.UpdateScreen();
                    

                    MyClass.AlignCollection alignCollection = new MyClass.AlignCollection();
                    alignCollection.name = align;
                    alignCollection.alignID = alignId;
                    alignCollection.profViewID = profViewId;
                    alignCollection.surfaceProfileId = surfaceProfileId;
                    // The layout profile starts with no PVIs; CreatePipeNetwork adds them while it
                    // lays pipes.
                    alignCollection.rasanteId = CreateProfileRansate(alignId);
                    pelnonixMenu.myAligns.Add(alignCollection);

                    // Receives the ids collected above; the network takes the alignment name as
                    // its own name.
                    CreatePipeNetwork(align, alignCollection);
                }
            }
            b.StatusBarBalloon("La importación está terminada");
        }

        /// <summary>
        /// Creates an empty layout profile named "Rasante" on the given alignment, with layer,
        /// style and label set taken from settings.
        /// </summary>
        public static ObjectId CreateProfileRansate(ObjectId alignId)
        {
            return Profile.CreateByLayout(
                           "Rasante",
                           alignId,
                           StylesOpt.GetLayerIdFromName(Settings.Default.profileRasanteLayer),
                           StylesOpt.GetProfileStylesByName(Settings.Default.profileRasanteStyle),
                           StylesOpt.GetProfileLabelsByName(Settings.Default.profileRasanteLabel));
        }

        public static void SetSurface()
        {
            surfaceReference = StylesOpt.getSurfaceIdByName(Settings.Default.surfaceRef);
        }
        /// <summary>
        /// Loads only the Fitting, Appurtenance and Pipe domains of the catalog; the other static
        /// part lists are not assigned here. If the id does not open as a PressurePartList, myList
        /// is null and the first GetParts call throws.
        /// </summary>
        public static void SetPressureParts()
        {
            pressurePartList = StylesOpt.GetCatalogByName(Settings.Default.catalog);

            using (Transaction trans = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                PressurePartList myList = trans.GetObject(pressurePartList, OpenMode.ForRead) as PressurePartList;

                fitting = myList.GetParts(PressurePartDomainType.Fitting);
                appurtenance = myList.GetParts(PressurePartDomainType.Appurtenance);
                pressurePipe = myList.GetParts(PressurePartDomainType.Pipe);

                trans.Commit();
            }


        }
        /// <summary>
        /// Calls, through reflection, the first non-public static method that GetMethods returns
        /// for StylesRootPressurePipesExtension, passing styles. The result is cast with as, so any
        /// other return type gives null.
        /// </summary>
        public static StyleCollectionBase GetPressurePartsListsExt(StylesRoot styles)
        {
            Type type = typeof(StylesRootPressurePipesExtension);
            System.Reflection.MethodInfo[] methods = type.GetMethods(
            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);

            System.Reflection.MethodInfo getExtensionCollectionMethod = methods[0];

            return getExtensionCollectionMethod.Invoke(null, new object[] { styles })
              as StyleCollectionBase;

        }
        /// <summary>
        /// Lays pipes for one alignment inside a single transaction; nothing is stored until the
        /// commit at the end. Rows are handled in PkStart order, and each row is split into pieces
        /// no longer than lengthTube.
        /// </summary>
        public static void CreatePipeNetwork(string pipeName, MyClass.AlignCollection align)
        {

            CivilDocument civDoc = CivilApplication.ActiveDocument;
            Database DB = Application.DocumentManager.MdiActiveDocument.Database;
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            using (Transaction tr = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                DBObject alignObject = tr.GetObject(align.alignID, OpenMode.ForRead);


                Alignment civilAlignment = alignObject as Alignment;


                // Assigns the network its alignment, surface and part list before any pipe is
                // added.
                ObjectId pressurePipeNetworkId = PressurePipeNetwork.Create(DB, pipeName);
                PressurePipeNetwork pipeNetwork =
                      tr.GetObject(pressurePipeNetworkId, OpenMode.ForWrite) as PressurePipeNetwork;


                pipeNetwork.ReferenceAlignmentId = align.alignID;

                pipeNetwork.ReferenceSurfaceId = surfaceReference;
                pipeNetwork.CurrentPartListId = pressurePartList;

                ProfileView pview = tr.GetObject(align.profViewID, OpenMode.ForWrite) as ProfileView;

                ProfileViewStyle profileViewStyle = tr.GetObject(pview.StyleId, OpenMode.ForRead) as ProfileViewStyle;

                var surfaceProfile = tr.GetObject(align.surfaceProfileId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Profile;
                var profileRasante = tr.GetObject(align.rasanteId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Profile;

                GraphStyle graphStyle = profileViewStyle.GraphStyle;
                // Cover and PVI offset are multiplied by the view's vertical exaggeration, e.g.
                // cover 1.2 and exaggeration 10 give distanceToSurf 12.
                var VerticalExaggeration = graphStyle.VerticalExaggeration;
                var VerticalScale = graphStyle.VerticalScale;

                var distanceToSurf = distanceToSurface * VerticalExaggeration; //distanciaToSurface es la distancia a la superficie en metros

                var arcPixeles = arcia * VerticalExaggeration; // arcia la curvatura en metros

                pview.UpgradeOpen();
                ProfilePVICollection pvis = profileRasante.PVIs;
                ProgressMeter pm = new ProgressMeter();
                // Limit is the station span over the piece length, rounded: span 500 with length 6
                // gives 83.33, so 83.
                pm.SetLimit(Convert.ToInt32((civilAlignment.EndingStation - civilAlignment.StartingStation) / lengthTube));
                pm.Start(pipeName);

                // Only rows whose Alig equals this alignment's name are used, sorted by PkStart.
                var filtered = pelnonixMenu.excelInfo.Where(
                data => data.Alig == pipeName)
                    .ToList();
                filtered = filtered.OrderBy(
                    data => data.PkStart)
                    .ToList();

                // An empty list stands in when accessoriesInfo is null, so the Where calls below
                // never act on null.
                var accessories = new List<MyClass.ExcelDataAccessories>();
                if (pelnonixMenu.accessoriesInfo != null)
                {
                    accessories = pelnonixMenu.accessoriesInfo.Where(
                    data => data.ramal == pipeName)
                        .ToList();

                }


                for (int i = 0; i < filtered.Count; i++)
                {
                    MyClass.ExcelDataPipes structInfo = filtered[i];

                    var final = false;
                    var startPoint = structInfo.PkStart;


                    // Reset for each row, so the first piece of a row is never joined to the last
                    // pipe of the row before.
                    PressureFitting lastFitting = null;
                    PressurePipe lastPipe = null;

                    while (!final)
                    {
                        pm.MeterProgress();

                        // An exception while laying one piece drops only that piece, and its message
                        // is written to the command line. The station still advances below and the
                        // loop goes on.
                        try
                        {
                            // When no catalog size matches, the break leaves the while loop and
                            // skips the rest of the row, including the station step below.
                            var pipeSize = findPipeByDiameter(structInfo.Diameter);
                            if (pipeSize == null)
                            {
                                break;
                            }
                            // Outside diameter divided by 1000, e.g. 110 becomes 0.11.
                            var newDiameter = (double)pipeSize.GetProperty(PressurePartContextType.OutsideDiameter) / 1000;
                            double x = 0;
                            double y = 0;
                            double z = 0;


                            // Offset 0 puts the point on the alignment centreline.
                            civilAlignment.PointLocation(startPoint, 0, ref x, ref y);

                            z = surfaceProfile.ElevationAt(startPoint);

                            // Invert below the surface by scaled cover plus diameter, e.g. surface
                            // 100, distanceToSurf 12, diameter 0.11 gives 87.89.
                            var zStart = z - distanceToSurf - newDiameter;


                            Point3d startP = new Point3d(x, y, zStart);

                            // A PVI at each piece start, lowered further by the scaled arc offset.
                            pvis.AddPVI(startPoint, zStart - arcPixeles);

                            MyClass.ExcelDataAccessories accessory = null;
                            double endStation;

                            // The piece end is capped by the alignment end, the row end or a full
                            // lengthTube, in that order of checks. Within that limit, an accessory
                            // with pk after the start ends the piece early, e.g. start 12, length
                            // 6 and an accessory at 15 give endStation 15. FirstOrDefault takes
                            // the first match in list order.
                            if (startPoint + lengthTube > civilAlignment.EndingStation)
                            {

                                accessory = accessories
                                   .Where(d => (d.pk > startPoint && d.pk <= civilAlignment.EndingStation))
                                   .FirstOrDefault();

                                if (accessory != null)
                                {
                                    endStation = accessory.pk;
                                }
                                else
                                {
                                    endStation = civilAlignment.EndingStation;
                                }


                            }
                            else if (startPoint + lengthTube > structInfo.PkEnd)
                            {
                                accessory = accessories
                                    .Where(d => (d.pk > startPoint && d.pk <= structInfo.PkEnd))
                                    .FirstOrDefault();

                                if (accessory != null)
                                {
                                    endStation = accessory.pk;
                                }
                                else
                                {
                                    endStation = structInfo.PkEnd;
                                }


                            }
                            else
                            {

                                accessory = accessories
                                    .Where(d => (d.pk > startPoint && d.pk <= startPoint + lengthTube))
                                    .FirstOrDefault();

                                if (accessory != null)
                                {
                                    endStation = accessory.pk;

                                }
                                else
                                {
                                    endStation = startPoint + lengthTube;
                                }
                            }


                            // The end point uses the same depth rule at endStation.
                            civilAlignment.PointLocation(endStation, 0, ref x, ref y);
                            z = surfaceProfile.ElevationAt(endStation);
                            var zEnd = z - distanceToSurf - newDiameter;
                            Point3d endP = new Point3d(x, y, zEnd);
                            LineSegment3d line = new LineSegment3d(startP, endP);
                            ObjectId pipeId = pipeNetwork.AddLinePipe(line, pipeSize);

                            var newPipe = tr.GetObject(pipeId, OpenMode.ForWrite) as PressurePipe;



                            if (accessory != null)
                            {
                            }
                            else
                            {

                                // Port 1 of the previous part is joined to port 0 of the new pipe,
                                // so the pieces of a row form a chain.
                                if (lastFitting != null)
                                {
                                    lastFitting.ConnectToPipe(1, pipeId, 0);
                                }
                                else if (lastPipe != null)
                                {
                                    lastPipe.ConnectToPipe(1, pipeId, 0);
                                }

                            }


                            lastPipe = newPipe;
                            // The pipe is drawn in this alignment's profile view.
                            newPipe.AddToProfileView(align.profViewID);


                            // The last piece of a row also closes the layout profile with a PVI at
                            // the alignment end or at PkEnd, e.g. start 18, length 6 and PkEnd 20
                            // give a PVI at 20. This happens even when an accessory ended the
                            // piece sooner.
                            if (startPoint + lengthTube > civilAlignment.EndingStation)
                            {
                                pvis.AddPVI(civilAlignment.EndingStation, zEnd - arcPixeles);
                            }
                            else if (startPoint + lengthTube > structInfo.PkEnd)
                            {

                                pvis.AddPVI(structInfo.PkEnd, zEnd - arcPixeles);
                            }



                        }
                        catch (System.Exception ex)
                        {
                            ed.WriteMessage("\n" + ex.Message);
                        }
                        // Pieces start every lengthTube from PkStart. The row stops once the next
                        // start passes the alignment end or reaches PkEnd. Example: PkStart 0,
                        // PkEnd 20, length 6 gives pieces starting at 0, 6, 12 and 18, the last one
                        // ending at 20.
                        startPoint += lengthTube;
                        if (startPoint > civilAlignment.EndingStation)
                        {
                            final = true;
                        }
                        else if (startPoint >= structInfo.PkEnd)
                        {
                            final = true;
                        }
                    }
                }
                // An exception thrown outside the per-piece try skips this commit, so the
                // transaction is disposed without saving anything.
                pm.Stop();
                pm.Dispose();

                tr.Commit();
            }

        }

        /// <summary>
        /// Returns the first catalog size whose OutsideDiameter exactly equals the row value,
        /// compared as raw doubles without the /1000 scaling used for depth. For example, a row
        /// diameter of 110 matches a size whose OutsideDiameter is 110.
        /// </summary>
        public static PressurePartSize findPipeByDiameter(double diameter)
        {
            foreach (PressurePartSize pipe in pressurePipe)
            {
                if ((double)pipe.GetProperty(PressurePartContextType.OutsideDiameter) == diameter)
                {
                    return pipe;
                }
            }

            return null;
        }

        /// <summary>
        /// Exceptions are swallowed, and the caller gets whatever was assigned before: an empty
        /// list, null when the selection failed, or the found entity.
        /// </summary>
        public static List<Entity> GetPolylinesOnLayer(string layerName)
        {
            Document acDoc = Application.DocumentManager.MdiActiveDocument;

            Database acCurDb = acDoc.Database;
            Editor acEd = acDoc.Editor;
            TypedValue[] tvs = null;
            using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
            {
                using (Application.DocumentManager.MdiActiveDocument.LockDocument())
                {

                    List<Entity> selectedObjects = new List<Entity>();
                    try
                    {


                        // Prepare a filter for only polyline objects
                        tvs = new TypedValue[] {
                                new TypedValue((int)DxfCode.Operator,"<and"),

                                                new TypedValue((int) DxfCode.LayerName, layerName),
                                                new TypedValue((int)DxfCode.Operator, "<or"),
                                                        new TypedValue((int) DxfCode.Start, "POLYLINE"),
                                                        new TypedValue((int) DxfCode.Start, "LWPOLYLINE"),
                                                        new TypedValue((int) DxfCode.Start, "POLYLINE2D"),
                                                        new TypedValue((int) DxfCode.Start, "POLYLINE3D"),
                                                new TypedValue((int)DxfCode.Operator, "or>"),
                                new TypedValue((int)DxfCode.Operator,"and>")};

                        // Select all entities
                        // that match the filter
                        selectedObjects = FillListOfEntities(tvs, acTrans, acEd);


                        // Nothing is modified; the commit only ends the read transaction.
                        acTrans.Commit();
                    }
                    catch (System.Exception)
                    {

                    }

                    return selectedObjects;
                }
            }
        }

        /// <summary>
        /// SelectAll searches the whole drawing without prompting. The method returns null for any
        /// status other than OK, and otherwise stops after the first matched entity. The entity is
        /// opened in the caller's transaction.
        /// </summary>
        private static List<Entity> FillListOfEntities(TypedValue[] tvs, Transaction tr, Editor ed)
        {
            SelectionFilter filter = new SelectionFilter(tvs);

            PromptSelectionResult selectionResult = ed.SelectAll(filter);

            if (selectionResult.Status != PromptStatus.OK)
                return null;

            List<Entity> selectedEntities = new List<Entity>();



            foreach (ObjectId objectId in selectionResult.Value.GetObjectIds())
            {

                Entity entity = tr.GetObject(objectId, OpenMode.ForRead) as Entity;


                selectedEntities.Add(entity);
                break;

            }


            return selectedEntities;
        }
        /// <summary>
        /// Collects the ids of model-space entities whose runtime class is exactly Polyline.
        /// Because RXClass values are compared for equality, Polyline2d and Polyline3d entities are
        /// not included.
        /// </summary>
        public static IList<ObjectId> GetIdsByType()
        {

            Func<Type, RXClass> getClass = RXObject.GetClass;
            var acceptableTypes = new HashSet<RXClass>

                                  {
                                      getClass(typeof (Polyline)),

                                  };

            var doc = Application.DocumentManager.MdiActiveDocument;
            // An open-close transaction is enough because the objects are only read.
            using (var tr = doc.TransactionManager.StartOpenCloseTransaction())
            {
                var modelSpace =
                    (BlockTableRecord)
                    tr.GetObject(
                        SymbolUtilityServices.GetBlockModelSpaceId(doc.Database),
                        OpenMode.ForRead);
                var entities =
                    modelSpace.Cast<ObjectId>().Where(id => acceptableTypes.Contains(id.ObjectClass)).ToList();
                tr.Commit();
                return entities;
            }
        }



    }
}
