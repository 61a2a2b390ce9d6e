/*
 * Static helpers that ribbon code uses to run command macros and to answer state questions about
 * the active drawing. SendStringToExecute logs a macro together with the ribbon's active tab and
 * dock location, optionally puts two cancel characters in front of it, and hands it to the
 * internal command runner. The other methods query the active document's in-place edit session,
 * its implied selection, wall cut lines, tags, mass element faces, entity styles, viewport state
 * and the display representation dictionary. Most database queries open an open-close transaction,
 * read objects for read only, commit, and abort on any exception while returning a default result.
 * The tag check reaches a type in a separately loaded assembly through reflection and caches it in
 * a static field. CachedEditorNameID and EditorNameIDDict are shared static state, and
 * InitEditorNameIDDict can run only once because a second run hits duplicate keys.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.Windows.Data;
using Autodesk.Aec.DatabaseServices;
using Autodesk.Aec.Arch.DatabaseServices;
using Autodesk.AutoCAD.Ribbon;
using Autodesk.AutoCAD.Internal;
using System.Reflection;
using TransactionManager = Autodesk.AutoCAD.DatabaseServices.TransactionManager;
using ObjectId = Autodesk.AutoCAD.DatabaseServices.ObjectId;

namespace Autodesk.Aec.UI.Ribbon
{
    public static class AecRibbonUtils
    {
        // Do the command and record the command data
        public static void SendStringToExecute(string sMacro, bool echoCommand, bool bCancelCurrentCmd,
                                                bool bRestoreSelection, bool bMenuMacro, string sPanelName)
        {
            // A null or empty macro returns at once, and this check also makes the sMacro[0] reads
            // further down safe.
            if (string.IsNullOrEmpty(sMacro))
                return;
            // With no active document nothing is logged and nothing is run.
            Document document = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            if (document == null)
                return;


            // Logging happens only when both the ribbon palette set and its control exist, but the
            // macro is still run when they are missing.
            if (RibbonServices.RibbonPaletteSet != null && RibbonServices.RibbonPaletteSet.RibbonControl != null)
            {
                Autodesk.Windows.RibbonControl ribbonControl = RibbonServices.RibbonPaletteSet.RibbonControl;
                //Log this command with its ribbon control
                string ribbonTabName = "";  //OtherVerticals do not have panels
                Autodesk.Internal.Windows.RibbonDock dock = RibbonServices.RibbonPaletteSet.DockState;
                int location = 0;       //Ribbon palette's EnumRibbonCategory enum
                // Maps the dock side to a numeric code: Right gives 1, Left 2, Top 3 and Bottom 4.
                // Any other dock state, such as a floating ribbon, leaves location at 0.
                switch (dock)
                {
                    case Autodesk.Internal.Windows.RibbonDock.Right:
                        location = 1;
                        break;
                    case Autodesk.Internal.Windows.RibbonDock.Left:
                        location = 2;
                        break;
                    case Autodesk.Internal.Windows.RibbonDock.Top:
                        location = 3;
                        break;
                    case Autodesk.Internal.Windows.RibbonDock.Bottom:
                        location = 4;
                        break;
                }

                // With no active tab the logged tab name stays an empty string.
                if (ribbonControl.ActiveTab != null)
                    ribbonTabName = ribbonControl.ActiveTab.Title;

                // A null panel name is logged as an empty string. For example, a ribbon docked at
                // the top with an active tab titled Home and sPanelName null logs the macro,
                // "Home", "", bMenuMacro and 3.
                Autodesk.AutoCAD.Internal.CipUtils.Instance().LogRibbonItemCommandExecute(sMacro,
                                                                                ribbonTabName,
                                                                                sPanelName != null ? sPanelName : "",
                                                                                bMenuMacro,
                                                                                location);
            }

            string sExecute = sMacro;
            // The cancel prefix is added only when requested and only when the macro does not
            // start with an apostrophe, an asterisk or character code 3, the same character the
            // prefix is built from.
            if (bCancelCurrentCmd && sMacro[0] != '\'' && sMacro[0] != '*' && sMacro[0] != ((char)(3)))
            {
                // A macro that already contains the text "^C" anywhere is left unchanged. For
                // example, "_LINE " with bCancelCurrentCmd true becomes two (char)3 characters
                // followed by "_LINE ", while "^C^C_LINE " is sent as is.
                if (sMacro.IndexOf("^C") < 0)
                    sExecute = string.Format("{0}{1}{2}", Convert.ToChar(3),
                                             Convert.ToChar(3), sExecute);
            }

            // AutoCAD runtime exceptions thrown by Do_Cmd are swallowed, so the caller gets no
            // sign of failure. Exceptions of other types still propagate.
            try
            {
                // The last argument is the negation of echoCommand, so echoCommand true is passed
                // as false.
                Autodesk.AutoCAD.Internal.Utils.Do_Cmd(sExecute, bRestoreSelection, bMenuMacro, !echoCommand);
            }
            catch (Autodesk.AutoCAD.Runtime.Exception)
            {
            }
        }

        #region ACA IPE


        /// <summary>
        /// Members start at 1 and go up by one in declared order, so
        /// AecGridAssemblyProfileCommandInProgressID is 20 and the value 0 matches no member.
        /// </summary>
        public enum EditorNameID
        {
            AecProfileEditCommandInProgressID = 1,
            AecWallPlanModifierCommandInProgressID,
            AecWallEndCapCommandInProgressID,
            AecWallSweepCommandInProgressID,
            AecWallRoofFloorlineCommandInProgressID,
            AecWallCleanupIPECommandInProgressID,
            AecSpaceIPECommandInProgressID,
            AecSlabIPECommandInProgressID,
            AecStructuralMemberIPECommandInProgressID,
            AecStairIPECommandInProgressID,
            AecMassGroupIPECommandInProgressID,
            AecWallBodyModifierIPECommandInProgressID,
            AecMaterialBoundaryEIPCommandInProgressID,
            AecLineworkEIPCommandInProgressID,
            AecRailingProfileIPECommandInProgressID,
            AecSurfaceHatchIPECommandInProgressID,
            AecMaskBlockRefIPECommandInProgressID,
            AecSlabEdgeProfileIPECommandInProgressID,
            AecGridDivisionCommandInProgressID,
            AecGridAssemblyProfileCommandInProgressID
        }


        /// <summary>
        /// Starts at 0, which matches no EditorNameID member, so IsACAEIPMode(nameID) returns false
        /// for every member until this field is assigned.
        /// </summary>
        public static EditorNameID CachedEditorNameID = 0;
        /// <summary>
        /// Stays null until InitEditorNameIDDict runs, so a lookup made before that call throws
        /// NullReferenceException.
        /// </summary>
        public static Dictionary<string, EditorNameID> EditorNameIDDict;

        // initialize editor name ID dictionary
        public static void InitEditorNameIDDict()
        {
            // An existing dictionary is reused rather than replaced. Dictionary.Add throws
            // ArgumentException for a key that is already present, so a second call fails on the
            // first entry. After one call the dictionary holds 20 editor names, one for each enum
            // member.
            if (EditorNameIDDict == null)
                EditorNameIDDict = new Dictionary<string, EditorNameID>();
            EditorNameIDDict.Add("AecDbOpeningShapeProfileEditor", EditorNameID.AecProfileEditCommandInProgressID);
            EditorNameIDDict.Add("AecDbWallModifierEditor", EditorNameID.AecWallPlanModifierCommandInProgressID);
            EditorNameIDDict.Add("AecDbWallEndcapEditor", EditorNameID.AecWallEndCapCommandInProgressID);
            EditorNameIDDict.Add("AecDbWallSweepModifierProfileEditor", EditorNameID.AecWallSweepCommandInProgressID);
            EditorNameIDDict.Add("AecDbCutLineEditor", EditorNameID.AecWallRoofFloorlineCommandInProgressID);
            EditorNameIDDict.Add("AecDbWallCleanupEditor", EditorNameID.AecWallCleanupIPECommandInProgressID);
            EditorNameIDDict.Add("AecDbSpaceBodyModifierEditor", EditorNameID.AecSpaceIPECommandInProgressID);
            EditorNameIDDict.Add("AecDbSlabBodyModifierEditor", EditorNameID.AecSlabIPECommandInProgressID);
            EditorNameIDDict.Add("AecsDbMemberBodyModifierEditor", EditorNameID.AecStructuralMemberIPECommandInProgressID);
            EditorNameIDDict.Add("AecDbStairBodyModifierEditor", EditorNameID.AecStairIPECommandInProgressID);
            EditorNameIDDict.Add("AecDbMassGroupEditor", EditorNameID.AecMassGroupIPECommandInProgressID);
            EditorNameIDDict.Add("AecDbWallBodyModifierEditor", EditorNameID.AecWallBodyModifierIPECommandInProgressID);
            EditorNameIDDict.Add("AecDb2dSectionHatchRegionProfEditor", EditorNameID.AecMaterialBoundaryEIPCommandInProgressID);
            EditorNameIDDict.Add("AecDb2dSectionVectorsEditor", EditorNameID.AecLineworkEIPCommandInProgressID);
            EditorNameIDDict.Add("AecDbRailingProfileEditor", EditorNameID.AecRailingProfileIPECommandInProgressID);
            EditorNameIDDict.Add("AecDbHatchOverrideEditor", EditorNameID.AecSurfaceHatchIPECommandInProgressID);
            EditorNameIDDict.Add("AecDbMaskBlockRefProfEditor", EditorNameID.AecMaskBlockRefIPECommandInProgressID);
            EditorNameIDDict.Add("AecDbSlabEdgeProfileEditor", EditorNameID.AecSlabEdgeProfileIPECommandInProgressID);
            EditorNameIDDict.Add("AecDbGridAssemblyGridEditor", EditorNameID.AecGridDivisionCommandInProgressID);
            EditorNameIDDict.Add("AecDbGridAssemblyEdgeProfileEditor", EditorNameID.AecGridAssemblyProfileCommandInProgressID);
        }

        /// <summary>
        /// Answers from the database: true whenever the in-place editor id for the active
        /// document's database is not ObjectId.Null. The document is not null-checked here, so an
        /// active document is expected.
        /// </summary>
        public static bool IsACAEIPMode()
        {
            bool bIPEMode = false;
            Database database = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;
            ObjectId InPlaceEditorId = Autodesk.Aec.DatabaseServices.InplaceEditorUtilities.InplaceEditorIdInInPlaceEditMode(database);
            if (InPlaceEditorId != ObjectId.Null)
            {
                bIPEMode = true;
            }

            return bIPEMode;
        }

        /// <summary>
        /// This overload does not query the database. It only compares nameID with
        /// CachedEditorNameID, so its answer is only as current as that cached field.
        /// </summary>
        public static bool IsACAEIPMode(EditorNameID nameID)
        {
            if (CachedEditorNameID != nameID)
                return false;

            return true;
        }

        /// <summary>
        /// Never returns null. An empty collection comes back when there is no document, when the
        /// implied selection status is not OK, or when the selection holds no ids, so callers can
        /// test Count directly.
        /// </summary>
        public static ObjectIdCollection getCurrentSelectionSet()
        {
            Document acDocument = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            if (acDocument == null)
            {
                return new ObjectIdCollection();
            }

            // Get the current editor
            Editor acEditor = acDocument.Editor;

            // Get the current selection
            ObjectId[] idArray = null;
            PromptSelectionResult acSSPrompt;

            // SelectImplied() gets the current selection,
            // in this case without setting focus to the editor
            acSSPrompt = acEditor.SelectImplied();

            // If the selection was not cancelled
            if (acSSPrompt.Status == PromptStatus.OK)
            {
                SelectionSet acSSet = acSSPrompt.Value;
                idArray = acSSet.GetObjectIds();
                // A selection with zero ids falls through to the empty collection below.
                if (idArray.Length > 0)
                    return new ObjectIdCollection(idArray);
            }

            return new ObjectIdCollection();
        }

        // get edit in place profile rings count
        public static int getIPEProfileRingCount()
        {
            // Stays 0 when the edit session has no entities, when the first entity is not an
            // EditInPlaceProfile, or when the read throws.
            int nRing = 0;

            ObjectIdCollection objIdColl = new ObjectIdCollection();
            Database database = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;
            objIdColl = Autodesk.Aec.DatabaseServices.InplaceEditorUtilities.GetInplaceEditEntitiesInInPlaceEditMode(database);
            if (objIdColl.Count > 0)
            {
                // Only the first in-place edit entity is inspected, and any others are ignored.
                ObjectId objId = objIdColl[0];
                TransactionManager tManager = database.TransactionManager;
                // The pattern is commit on success, abort on any exception, and dispose in
                // finally. Exceptions are swallowed, so the default value is returned.
                Transaction trans = tManager.StartOpenCloseTransaction();
                try
                {
                    // The two false arguments open neither erased objects nor objects on locked
                    // layers. The as cast yields null for any other object type, which leaves
                    // nRing at 0.
                    EditInPlaceProfile eProfile = tManager.GetObject(objId, OpenMode.ForRead, false, false) as EditInPlaceProfile;
                    if (eProfile != null)
                    {
                        Autodesk.Aec.Geometry.Profile p = eProfile.BaseProfile;
                        nRing = p.RingCount;
                    }
                    trans.Commit();
                }
                catch
                {
                    if (trans != null)
                        trans.Abort();
                }
                finally
                {
                    if (trans != null)
                        trans.Dispose();
                }
            }

            return nRing;
        }

        // check whether has profile hidden edge
        public static bool hasIPEProfileHiddenEdge()
        {
            // Unlike getIPEProfileRingCount, this reads the first object of the implied selection
            // rather than the edit session's entity list.
            bool bHasHiddenProfile = false;

            Database database = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;
            ObjectIdCollection objIdColl = getCurrentSelectionSet();
            if (objIdColl.Count > 0)
            {
                ObjectId objId = objIdColl[0];
                TransactionManager tManager = database.TransactionManager;
                Transaction trans = tManager.StartOpenCloseTransaction();
                try
                {
                    EditInPlaceProfile eProfile = tManager.GetObject(objId, OpenMode.ForRead, false, false) as EditInPlaceProfile;
                    if (eProfile != null)
                    {
                        Autodesk.Aec.Geometry.Profile p = eProfile.BaseProfile;
                        Autodesk.Aec.Geometry.RingCollection rings = p.Rings;
                        foreach (Autodesk.Aec.Geometry.Ring ring in rings)
                        {
                            Autodesk.Aec.Geometry.Segment2dCollection segs = ring.Segments;
                            foreach (Autodesk.Aec.Geometry.Segment2d seg in segs)
                            {
                                // break leaves only the segment loop, so later rings are still
                                // walked. The result cannot go back to false once it is set.
                                if (!seg.Visible)
                                {
                                    bHasHiddenProfile = true;
                                    break;
                                }
                            }
                        }
                    }
                    trans.Commit();
                }
                catch
                {
                    if (trans != null)
                        trans.Abort();
                }
                finally
                {
                    if (trans != null)
                        trans.Dispose();
                }
            }

            return bHasHiddenProfile;
        }


        // this function get editing eneity's editing data
        public static bool getEditingOperationData(ObjectId selObjId, ref bool addGableOrStepToRoofLine, ref bool addGableOrStepToFloorLine)
        {
            // The selected id is first mapped to the parent entity being edited in place, and that
            // parent is what gets read.
            ObjectId entityId = Autodesk.Aec.DatabaseServices.InplaceEditorUtilities.FindParentEntityIdForInplaceEditEntityId(selObjId);
            
            Database database = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;
            ObjectId InPlaceEditorId = Autodesk.Aec.DatabaseServices.InplaceEditorUtilities.EntityIdInInPlaceEditMode(database);
            TransactionManager tManager = database.TransactionManager;
            Transaction trans = tManager.StartOpenCloseTransaction();

            try
            {
                DBObject ent = tManager.GetObject(entityId, OpenMode.ForRead, false, false);
                // Returning from inside try still runs finally, which disposes the uncommitted
                // transaction and so ends it without committing.
                if (ent == null)
                    return false;

                WallCutLine roofLine = null;
                WallCutLine floorLine = null;
                // Only Wall and CurtainWallLayout are handled. Any other type returns false and
                // leaves both ref flags as the caller passed them.
                if (ent is Wall)
                {
                    Wall wall = ent as Wall;
                    roofLine = wall.RoofLine;
                    floorLine = wall.FloorLine;
                }
                else if (ent is CurtainWallLayout)
                {
                    CurtainWallLayout wall = ent as CurtainWallLayout;
                    roofLine = wall.RoofLine;
                    floorLine = wall.FloorLine;
                }
                else
                    return false;

                // A missing cut line gives false, and otherwise the flag is the line's
                // IsStandardCutLine value.
                if (roofLine != null)
                    addGableOrStepToRoofLine = roofLine.IsStandardCutLine;
                else
                    addGableOrStepToRoofLine = false;

                if (floorLine != null)
                    addGableOrStepToFloorLine = floorLine.IsStandardCutLine;
                else
                    addGableOrStepToFloorLine = false;

                trans.Commit();
            }
            catch
            {
                if (trans != null)
                    trans.Abort();
            }
            finally
            {
                if (trans != null)
                    trans.Dispose();
            }

            // True is also returned after an exception is caught. In that case the ref flags keep
            // whatever was assigned before the failure.
            return true;
        }

        #endregion

        /// <summary>
        /// Determine if an selected object is a tag
        /// </summary>
        /// <param name="selection"></param>
        /// <returns></returns>
        public static bool IsTagObject(object selection)
        {
            bool result = false;
            // When the helper type cannot be loaded, the method skips the check and reports false.
            Type mvBlockRefType = GetMvBlockRefUtils();
            if (mvBlockRefType != null)
            {
                IDataItem dataItem = selection as IDataItem;
    
                ObjectId objId = ObjectId.Null;
                objId = dataItem.ObjectId;
                object[] paramList = new object[] {objId};
                // The flags find only a public static method declared on that type itself, not an
                // inherited one. The null binder and null target suit a static call, and the
                // selection's ObjectId is the single argument.
                object retVal = mvBlockRefType.InvokeMember("IsMvBlockRefATag",
                    BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod | BindingFlags.DeclaredOnly,
                    null, null, paramList);

                // The unboxing assumes the invoked method returns a bool. Any other return type
                // throws InvalidCastException here.
                result = (bool)retVal;
            }

            return result;
        }

        /// <summary>
        /// Determine if the selected objects are tags
        /// </summary>
        /// <param name="selection"></param>
        /// <returns></returns>
        public static bool AreAllTags(Selection selection)
        {
            // Starts false and becomes true only when every item is a tag; an empty selection
            // stays false.
            bool result = false;
            // go through each piece of data
            foreach (object dataItem in selection)
            {
                // The first non-tag ends the scan. For example, the order tag, non-tag, tag
                // returns false on the second item without checking the third.
                if (!IsTagObject(dataItem))
                    return false;
                result = true;
            }  
            return result;
        }
        // Whether the Mass Element has faces to join

        public static bool MassElementHasFacesToJoin(ObjectId massElementObjId)
        {
            // Reports true when two distinct faces of an extrusion or revolve body lie on equal
            // planes and share an edge. Other shape types, non-mass-element ids and read failures
            // all give false.
            bool hasFacesToJoin = false;

            Database database = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;
            TransactionManager tManager = database.TransactionManager;
            Transaction trans = tManager.StartOpenCloseTransaction();

            try
            {
                MassElement massElement = tManager.GetObject(massElementObjId, OpenMode.ForRead, false, false) as MassElement;

                if(massElement != null)
                {
                    ShapeType shapeType = massElement.ShapeType;
                    if (shapeType == ShapeType.Extrusion || shapeType == ShapeType.Revolve)
                    {   /// Now only have this limit for revolve extrusion
                        Autodesk.Aec.Modeler.FaceCollection faces = massElement.Body.Faces;
                        int faceCount = faces.Count;
                        // Bodies with two faces or fewer are never checked. For example, with 4
                        // faces the loops test the 6 pairs (0,1), (0,2), (0,3), (1,2), (1,3) and
                        // (2,3).
                        if (faceCount > 2)
                        {
                            // Each unordered pair is visited once because j starts at i + 1. Both
                            // loop conditions also test hasFacesToJoin, so the search stops at the
                            // first matching pair.
                            for (int i = 0; i < faceCount - 1 && !hasFacesToJoin; i++)
                            {
                                for (int j = i + 1; j < faceCount && !hasFacesToJoin; j++)
                                {
                                    // the face plane will never be null
                                    if (faces[j].Plane.IsEqualTo(faces[i].Plane) && haveCommonEdges(faces[j], faces[i]))
                                    {
                                        hasFacesToJoin = true;
                                    }
                                }
                            }
                        }
                    }
                }
                

                trans.Commit();
            }
            catch
            {
                if (trans != null)
                    trans.Abort();
            }
            finally
            {
                if (trans != null)
                    trans.Dispose();
            }

            return hasFacesToJoin;
        }

        /// <summary>
        /// Walks only face1's edges and checks the face that owns each edge's partner. Sharing one
        /// edge is enough to return true, and the faces are compared with ==.
        /// </summary>
        public static bool haveCommonEdges(Autodesk.Aec.Modeler.Face face1, Autodesk.Aec.Modeler.Face face2)
        {
            
            Autodesk.Aec.Modeler.EdgeCollection edges1 = face1.Edges;
            for (int e1 = 0; e1 < edges1.Count; e1++ )
            {
                if (edges1[e1].Partner.Face == face2)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Find the AecMgdReverse's MvBlockRefUtils so we can call some static methods on it
        /// </summary>
        private static Type MvBlockRefUtils;

        /// <summary>
        /// Loads the type lazily and caches it. A FileNotFoundException is swallowed and leaves the
        /// field null, and so does a type name that GetType cannot find, so the next call tries the
        /// load again. Other load exceptions propagate to the caller.
        /// </summary>
        private static Type GetMvBlockRefUtils()
        {
            if (MvBlockRefUtils == null)
            {
                try
                {
                    // The assembly is loaded by its display name, and this field is shared with
                    // GetToggleButtonUtils, which overwrites it with the same load.
                    aecMgdReverse = Assembly.Load("AecMgdReverse");
                    MvBlockRefUtils = aecMgdReverse.GetType("Autodesk.Aec.UI.Ribbon.MvBlockRefUtils");
                }
                catch (System.IO.FileNotFoundException)
                {
                }
            }
            return MvBlockRefUtils;
        }

        /// <summary>
        /// Holds the assembly most recently loaded by either type-lookup helper.
        /// </summary>
        private static Assembly aecMgdReverse;

        /// <summary>
        /// commonStyle is a value parameter, so its incoming value is discarded at once and the
        /// style found here never reaches the caller, who gets only the bool.
        /// </summary>
        public static bool ObjectsHaveSameStyle(ObjectIdCollection set, ObjectId commonStyle)
        {
            commonStyle = ObjectId.Null;
            
            Database database = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;
            TransactionManager tManager = database.TransactionManager;
            Transaction trans = tManager.StartOpenCloseTransaction();
            try
            {
                // Ids that do not open as AEC entities are skipped, and the first entity's style
                // becomes the reference. For example, styles A, A, B return false at the third
                // object. An empty set, a set with no AEC entities, or a read that throws all give
                // true.
                for (int i = 0; i < set.Count; i++)
                {
                    Autodesk.Aec.DatabaseServices.Entity mObject = tManager.GetObject(set[i], OpenMode.ForRead, false, false) as Autodesk.Aec.DatabaseServices.Entity;
                    if (mObject == null)
                        continue;

                    // An entity whose StyleId is Null leaves the reference unset. For example,
                    // styles Null, B, B set B as the reference at the second object and return
                    // true.
                    if (commonStyle == ObjectId.Null)
                        commonStyle = mObject.StyleId;
                    else if (mObject.StyleId != commonStyle)
                        return false;
                }

                trans.Commit();
            }
            catch
            {
                if (trans != null)
                    trans.Abort();
            }
            finally
            {
                if (trans != null)
                    trans.Dispose();
            }

            return true;
        }

        /// <summary>
        /// Find the AecMgdReverse's ToggleButtonUtils so we can call some static methods on it
        /// </summary>

        private static Type ToggleButtonUtils;

        /// <summary>
        /// Uses the same lazy-load and retry pattern as GetMvBlockRefUtils, but caches a different
        /// type from the same assembly.
        /// </summary>
        private static Type GetToggleButtonUtils()
        {
            if (ToggleButtonUtils == null)
            {
                try
                {
                    aecMgdReverse = Assembly.Load("AecMgdReverse");
                    ToggleButtonUtils = aecMgdReverse.GetType("Autodesk.Aec.UI.Ribbon.ToggleButtonUtils");
                }
                catch (System.IO.FileNotFoundException)
                {
                }
            }
            return ToggleButtonUtils;
        }

        ///<summary>
        /// Determines whether multiple objects are seleted and have different classes
        ///</summary>
        ///<returns>
        /// Returns true if multiple objects are selected and have different classes
        ///</returns>
        public static bool IsMultipleVaryingObjects()
        {
            ObjectIdCollection selCollection = getCurrentSelectionSet();
            // The null test never fires, because getCurrentSelectionSet returns an empty
            // collection instead of null. A selection of zero or one object counts as not varying.
            if (selCollection == null || selCollection.Count <= 1)
                return false;

            // get reference classname
            ObjectId firstObjectId = selCollection[0];

            bool hasDifferentClasses = false;
            // Compares each object's runtime class with the first object's, and the first compares
            // with itself. For example, wall, wall, door returns true at the third object.
            foreach (ObjectId objId in selCollection)
            {
                // compare the first found class name        
                if (firstObjectId.ObjectClass != objId.ObjectClass)
                {
                    hasDifferentClasses = true;
                    break;
                }
            }

            return hasDifferentClasses;
        }

        /// <summary>
        /// Determines whether the editor works in paper space itself rather than in a floating viewport
        /// <returns>
        /// Returns true if the current viewport is the paper space viewport
        /// </returns>
        /// </summary>
        public static bool IsPaperSpace(Database db)
        {
            // TileMode true means the model tab is active, so there is no paper space layout to be
            // in.
            if (db.TileMode)
                return false; // Single viewport mode

            // In paper space, there can be many viewports; and one of them can be active at moment.
            // Currently, when user drags-or-zooms inside a FVP other than MS, CurrentViewportObjectId
            // contains the objectId of that FVP, otherwise it's the objectId of the entity representing
            // modelspace in paper space, which is PSpace's viewport, i.e. `PaperSpaceVportId`.
            Editor editor = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor;
            // When a floating viewport is active its id differs from PaperSpaceVportId, so the
            // method returns false.
            if (db.PaperSpaceVportId == editor.CurrentViewportObjectId)
                return true; // PSPACE MS

            return false;
        }

        ///<summary>
        /// Searches the display representations dictionary for the given key,
        /// <returns>
        /// ObjectId of the display representation if it's found, otherwise ObjectId.Null
        /// </returns>
        ///</summary>
        public static Autodesk.AutoCAD.DatabaseServices.ObjectId GetDispRepId(string str)
        {
            // The active document's database is read with no null check, so an active document is
            // expected.
            Database database = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;
            Autodesk.Aec.DatabaseServices.DisplayRepresentationManager displayRepresentationManager =
                new DisplayRepresentationManager(database);
            Autodesk.AutoCAD.DatabaseServices.ObjectId displayRepId = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
            if (displayRepresentationManager == null)
                return displayRepId;

            // The dictionary id comes from a static call on the database, not from the manager
            // instance created above.
            Autodesk.AutoCAD.DatabaseServices.ObjectId dispRepOID
                                    = DisplayRepresentationManager.GetDisplayRepresentationsDictionary(database);
            TransactionManager tManager = database.TransactionManager;
            Transaction trans = tManager.StartOpenCloseTransaction();
            // Any exception from the cast or from GetAt is swallowed, so a missing key or an
            // unreadable dictionary returns ObjectId.Null. Dispose in finally ends the transaction
            // whether or not it was committed.
            try
            {
                // The explicit cast throws InvalidCastException if the object is not a
                // DBDictionary, and the catch below absorbs it.
                DBDictionary dictionary = (DBDictionary)tManager.GetObject(dispRepOID, OpenMode.ForRead, false);
                displayRepId = dictionary.GetAt(str);
                trans.Commit();
            }
            catch { }
            finally { trans.Dispose(); }
            
            return displayRepId;
        }
    }
}
