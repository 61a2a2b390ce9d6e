/*
 * Static predicates that check whether the objects currently selected in the active Civil drawing
 * form a particular combination, such as one object type only, subassemblies of one assembly, one
 * sample line group, one view frame group, one pipe network or one graph. Most take a Selection
 * whose items are cast to IDataItem for their ObjectId or to ICustomTypeDescriptor for named
 * property values. A few ignore any argument and read the editor's pickfirst set through
 * SelectImplied instead. Type-only tests go through IsDerivedFrom, which needs no open object;
 * tests that read object properties open a transaction on the active document's database, open
 * objects ForRead and commit. The class holds no state, so calls can come in any order.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Windows.Data;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

using Autodesk.Windows;
using Autodesk.AutoCAD.Ribbon;

using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Acad = Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Land.DatabaseServices;
using Autodesk.Civil.Roadway.DatabaseServices;
using Autodesk.Civil.PipeNetwork.DatabaseServices;
using TransactionManager = Autodesk.AutoCAD.DatabaseServices.TransactionManager;
using Section = Autodesk.Civil.DatabaseServices.Section;
using SectionView = Autodesk.Civil.Land.DatabaseServices.SectionView;


namespace Autodesk.Civil.Windows
{
    /// <summary>
    /// Holds only static members; every method rebuilds its answer from the current document and
    /// the arguments on each call.
    /// </summary>
    public class ContextRuleHelpers
    {
        #region subfunctions
        
        /// <summary>
        /// Maps the managed type T to its runtime class with RXObject.GetClass and asks whether the
        /// id's class is that class or derives from it; the check works from the id alone, so no
        /// transaction is needed.
        /// </summary>
        static public bool IsDerivedFrom<T>(ObjectId dbId)
        {
            return dbId.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(T)));
        }
        
        /// <summary>
        /// Same test for a Type known only at run time, as in the params array of
        /// ContainsOnlyWithDerivedClass.
        /// </summary>
        static public bool IsDerivedFrom(ObjectId dbId, System.Type baseType)
        {
            return dbId.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(baseType));
        }
        
        /// <summary>
        /// This function check if a selection contains only the object to have derived class as the input base class
        /// the input Type of instances of common base classes
        /// </summary>
        static public bool ContainsOnlyWithDerivedClass(Selection selection, params Type[] baseTypes)
        {
            // Starts false for an empty selection or an empty type list, so neither can pass; a
            // non-empty selection with no types fails on its first item as well.
            bool isTrue = selection.Count > 0 && baseTypes.Length > 0;
            foreach (var item in selection)
            {
                // Each item must implement IDataItem, otherwise the cast throws.
                ObjectId id = ((IDataItem)item).ObjectId;
                // An item without a database object fails the whole selection.
                if (id.IsNull)
                {
                    isTrue = false;
                    break;
                }
                
                bool foundType = false;
                // An item passes if it derives from any one of the types; with types {Alignment,
                // Profile}, one alignment plus one profile returns true, and adding an object
                // derived from neither returns false.
                foreach (Type t in baseTypes)
                {
                    if (IsDerivedFrom(id, t))
                    {
                        foundType = true;
                        break;
                    }
                }

                // The first item matching none of the types ends the scan.
                if (!foundType)
                {
                    isTrue = false;
                    break;
                }
            }
            return isTrue;
        }
        
        static public bool IsTabVisible(string strTabId)
        {
            bool visible = false;
            // A tab id not found on the ribbon gives false rather than an exception.
            RibbonControl ribbonCtrl = RibbonServices.RibbonPaletteSet.RibbonControl;
            RibbonTab tab = ribbonCtrl.FindTab(strTabId);
            if (tab != null)
                visible = tab.IsVisible;

            return visible;
        }

        /// <summary>
      /// For roadway ribbon buttons are enable only when the Corridor's sectionview is activetd.
      /// </summary>
      static public bool IsCorridorSectionEditorCommandActive()
      {
          bool isActive = false;

          // The database is only a guard; the answer comes from the Civil document's own
          // IsCorridorSectionViewActive flag.
          Document curDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
          Database db = curDoc.Database;
          if (db != null)
          {
              CivilDocument doc = CivilApplication.ActiveDocument;
              isActive = doc.IsCorridorSectionViewActive;
          }
          return isActive;
      }

      /// <summary>
      /// This function check if a selection contains only objects are reference
      /// </summary>
      static public bool ContainsOnlyReferenceEnts(Selection selection)
      {
          // Starts true, so an empty selection returns true.
          bool isTrue = true;
          foreach (var item in selection)
          {
              ICustomTypeDescriptor customTypeDescriptor = item as ICustomTypeDescriptor;
              // Reads each item's "IsReferenceObject" property through its type descriptor and
              // casts the value to bool; the value is reassigned per item, and the break keeps the
              // first false as the result.
              isTrue = (bool)customTypeDescriptor.GetProperties()["IsReferenceObject"].GetValue(item);
              if (!isTrue)
                  break;
          }
          return isTrue;
      }

      /// <summary>
      /// True when every item opens as an Alignment whose AlignmentType equals alignType; a null id
      /// or any non-alignment makes it false, and an empty selection gives true.
      /// </summary>
      static private bool IsSpecificAlignment(Selection selection, AlignmentType alignType)
      {
          bool isTrue = true;

          Document curDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
          Database db = curDoc.Database;
          TransactionManager tm = db.TransactionManager;

          // The read-only transaction exists only for GetObject; after a break the loop ends and
          // Commit still runs.
          using (Transaction tr = tm.StartTransaction())
          {
              foreach (var item in selection)
              {
                  ObjectId id = ((IDataItem)item).ObjectId;
                  if (id != ObjectId.Null)
                  {
                      // A non-alignment in the selection gives a null cast result and yields
                      // false.
                      Alignment ali = tr.GetObject(id, OpenMode.ForRead) as Alignment;
                      // Continue keeps the result true and moves on to the next item.
                      if (ali != null && ali.AlignmentType == alignType)
                          continue;
                      else
                      {
                          isTrue = false;
                          break;
                      }
                  }
                  else
                  {
                      isTrue = false;
                      break;
                  }
              }

              tr.Commit();
          }
          return isTrue;
      }

      /// <summary>
      /// True when every selected object is an offset alignment.
      /// </summary>
      static public bool IsOffsetAlignment(Selection selection)
      {
          return IsSpecificAlignment(selection, AlignmentType.Offset);
      }

      /// <summary>
      /// True when every selected object is a curb return alignment.
      /// </summary>
      static public bool IsCurbReturnAlignment(Selection selection)
      {
          return IsSpecificAlignment(selection, AlignmentType.CurbReturn);
      }

      /// <summary>
      /// Returns the value of the subassembly's "AssemblyId" property, cast to a type descriptor,
      /// or null when the id is null, the object is not a Subassembly or the value is not a
      /// descriptor.
      /// </summary>
      static private ICustomTypeDescriptor ParentAssembly(object subassembly)
      {
          ICustomTypeDescriptor parAssembly = null;
          ICustomTypeDescriptor subassemblyDescriptor = subassembly as ICustomTypeDescriptor;
          ObjectId id = (subassembly as IDataItem).ObjectId;
          if (id != ObjectId.Null)
          {
              if (IsDerivedFrom<Subassembly>(id))
              {
                  parAssembly = subassemblyDescriptor.GetProperties()["AssemblyId"].GetValue(subassembly) as ICustomTypeDescriptor;
              }
          }
          return parAssembly;
      }

      /// <summary>
      /// True only for a Subassembly whose "GeometryGenerator" property holds a
      /// SubassemblyGenerator with GeometryGenerateMode Default; a missing generator gives false.
      /// </summary>
      static public bool IsFromPolyline(object subassembly)
      {
          bool bTrue = false;
          ICustomTypeDescriptor subassemblyDescriptor = subassembly as ICustomTypeDescriptor;
          ObjectId id = (subassembly as IDataItem).ObjectId;
          if (id != ObjectId.Null)
          {
              if (IsDerivedFrom<Subassembly>(id))
              {
                  // Any exception while reading the property is swallowed, leaving the result
                  // false.
                  try
                  {
                      SubassemblyGenerator subassemblyGenerator = subassemblyDescriptor.GetProperties()["GeometryGenerator"].GetValue(subassembly) as SubassemblyGenerator;
                      if (subassemblyGenerator != null)
                          bTrue = subassemblyGenerator.GeometryGenerateMode == SubassemblyGeometryGenerateMode.Default;
                  }
                  catch (System.Exception) { }
              }
          }
          return bTrue;
      }

      /// <summary>
      /// True when ParentAssembly yields a descriptor; every failure along the way maps to false
      /// instead of throwing.
      /// </summary>
      static public bool HasParentAssembly(object subassembly)
      {
          bool bTrue = false;
          try
          {
              ICustomTypeDescriptor parAssembly = ParentAssembly(subassembly);
              // Calling GetClassName on a null result throws, and the catch below turns that into
              // false, so this call acts as the null test.
              parAssembly.GetClassName();
              bTrue = true;
          }
          catch (System.Exception)
          { }
          return bTrue;
      }

      /// <summary>
      /// Walks the selection, allowing at most one Assembly and requiring every Subassembly to have
      /// a non-null parent that matches the parent of the first subassembly seen; any other object
      /// type returns false at once. Items with a null id are skipped. After the loop,
      /// mustSelectParentAssembly decides whether the single assembly must be selected or must be
      /// absent.
      /// </summary>
      static public bool ContainsSubassembliesOfSameAssembly(Selection selection, bool mustSelectParentAssembly)
      {
          // Holds the id of the one Assembly selected, if any.
          ObjectId firstAssemId = ObjectId.Null;
          // Holds the parent assembly id taken from the first subassembly, the reference all later
          // subassemblies must match.
          ObjectId secondIdInAssem = ObjectId.Null;

          Document curDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
          Database db = curDoc.Database;
          TransactionManager tm = db.TransactionManager;
          using (Transaction tr = tm.StartTransaction())
          {
              foreach (var item in selection)
              {
                  ObjectId id = ((IDataItem)item).ObjectId;
                  if (id != ObjectId.Null)
                  {
                      if (ContextRuleHelpers.IsDerivedFrom<Autodesk.Civil.Roadway.DatabaseServices.Assembly>(id))
                      {
                          // A second Assembly in the selection makes the result false immediately.
                          if (firstAssemId == ObjectId.Null)
                              firstAssemId = id;
                          else
                              return false;
                      }
                      else if (ContextRuleHelpers.IsDerivedFrom<Autodesk.Civil.Roadway.DatabaseServices.Subassembly>(id))
                      {
                          Subassembly sa = tr.GetObject(id, OpenMode.ForRead)
                              as Subassembly;
                          // A subassembly id that does not open as a Subassembly is skipped, not
                          // counted as a failure.
                          if (sa == null)
                              continue;
                          // A subassembly without a parent, or one whose parent differs from the
                          // first subassembly's, ends the check with false.
                          if (sa.AssemblyId == ObjectId.Null)
                              return false;
                          else if (secondIdInAssem == ObjectId.Null)
                              secondIdInAssem = sa.AssemblyId;
                          else if (secondIdInAssem != sa.AssemblyId)
                              return false;
                      }
                      else
                          return false;
                  }
              }
              tr.Commit();
          }
          if (!mustSelectParentAssembly)
          {
              // Without the parent requirement, at least one subassembly is needed and no assembly
              // may be selected; {S1, S2} both under A1 gives true, while {A1, S1} gives false.
              return (secondIdInAssem != ObjectId.Null) && firstAssemId == ObjectId.Null;
          }
          // With the requirement, the selected assembly must be the subassemblies' parent: {A1,
          // S1, S2} with both under A1 gives true; {S1, S2} alone leaves firstAssemId null and
          // gives false, and so does a selection with no subassembly.
          if (secondIdInAssem != ObjectId.Null)
              return secondIdInAssem == firstAssemId;
          return false;
      }

      /// <summary>
      /// Reads the pickfirst set, not a Selection argument; true only when it holds exactly two
      /// objects, one MassHaulView and one MassHaulLine in either order, and the view's
      /// MassHaulLineId is that line.
      /// </summary>
      static public bool IsMHLinthisMHV()
      {
          bool isTrue = false;

          Document curDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
          Editor ed = curDoc.Editor;
          PromptSelectionResult result = ed.SelectImplied();
          if (result.Status == PromptStatus.OK)
          {
              SelectionSet sSet = result.Value;
              if (2 == sSet.Count)
              {
                  Database db = curDoc.Database;
                  TransactionManager tm = db.TransactionManager;
                  using (Transaction tr = tm.StartTransaction())
                  {
                      ObjectId idLine = ObjectId.Null;
                      ObjectId idView = ObjectId.Null;
                      // Tries the view-then-line order first, then the reverse.
                      if (IsDerivedFrom<MassHaulView>(sSet[0].ObjectId) && IsDerivedFrom<MassHaulLine>(sSet[1].ObjectId))
                      {
                          idView = sSet[0].ObjectId;
                          idLine = sSet[1].ObjectId;
                      }
                      else if (IsDerivedFrom<MassHaulView>(sSet[1].ObjectId) && IsDerivedFrom<MassHaulLine>(sSet[0].ObjectId))
                      {
                          idView = sSet[1].ObjectId;
                          idLine = sSet[0].ObjectId;
                      }

                      // When neither order matched, both ids stay null and the result stays false.
                      if (!idLine.IsNull && !idView.IsNull)
                      {
                          MassHaulView mview = tr.GetObject(idView, OpenMode.ForRead)
                              as MassHaulView;
                          if (mview != null && mview.MassHaulLineId == idLine)
                      isTrue = true;
                  }

                      tr.Commit();
                  }
              }
          }
          return isTrue;
      }

      /// <summary>
      /// True when every item opens as a SampleLine and all share the GroupId of the first sample
      /// line; a null id or a non-sample-line gives false, and an empty selection gives true.
      /// </summary>
      static public bool IsSLinSLG(Selection selection)
      {
          bool isTrue = true;

          Document curDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
          Database db = curDoc.Database;
          TransactionManager tm = db.TransactionManager;
          using (Transaction tr = tm.StartTransaction())
          {
              ObjectId idSampleLineGroup = ObjectId.Null;
              foreach (var item in selection)
              {
                  ObjectId id = ((IDataItem)item).ObjectId;
                  if (id != ObjectId.Null)
                  {
                      SampleLine sample = tr.GetObject(id, OpenMode.ForRead)
                          as SampleLine;
                      if (sample != null)
                      {
                          // The first sample line's group becomes the reference; with groups G1,
                          // G1, G2 the third item ends the loop with false.
                          if (idSampleLineGroup == ObjectId.Null)
                              idSampleLineGroup = sample.GroupId;
                          else if (idSampleLineGroup != sample.GroupId)
                          {
                              isTrue = false;
                              break;
                          }
                      }
                      else
                      {
                          isTrue = false;
                          break;
                      }
                  }
                  else
                  {
                      isTrue = false;
                      break;
                  }
              }
              tr.Commit();
          }
          return isTrue;
      }

      /// <summary>
      /// True when each item's "IsSurveyPoint" property is true; an empty selection gives true. The
      /// descriptor passed to GetValue is the item itself, obtained through the as cast.
      /// </summary>
      static public bool IsSurveyPoint(Selection selection)
      {
          bool isTrue = true;
          foreach (var item in selection)
          {
              ICustomTypeDescriptor customTypeDescriptor = item as ICustomTypeDescriptor;
              if (!(bool)customTypeDescriptor.GetProperties()["IsSurveyPoint"].GetValue(customTypeDescriptor))
              {
                  isTrue = false;
                  break;
              }
          }
          return isTrue;
      }

      /// <summary>
      /// Compares each item's descriptor class name with the first item's; no section type check is
      /// made, and empty or one-item selections return true.
      /// </summary>
      static public bool IsSameSectionType(Selection selection)
      {
          bool isTrue = true;
          string type = null;
          foreach (var item in selection)
          {
              ICustomTypeDescriptor section = item as ICustomTypeDescriptor;
              if (type == null)
                  type = section.GetClassName();
              else if (!section.GetClassName().Equals(type))
              {
                  isTrue = false;
                  break;
              }
          }
          return isTrue;
      }

      /// <summary>
      /// Reads the pickfirst set; true only when it holds exactly two objects, a SectionView and a
      /// Section, and the view's ParentEntityId equals the section's ParentId. Every path assigns
      /// the result, so its initial value never survives.
      /// </summary>
      static public bool IsSectionInTheView()
      {
          bool isTrue = true;

          Document curDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
          Editor ed = curDoc.Editor;
          PromptSelectionResult result = ed.SelectImplied();
          if (result.Status == PromptStatus.OK)
          {
              SelectionSet sSet = result.Value;
              if (2 == sSet.Count)
              {
                  Database db = curDoc.Database;
                  TransactionManager tm = db.TransactionManager;
                  using (Transaction tr = tm.StartTransaction())
                  {
                      SectionView view = null;
                      Section sect = null;
                      // If the first object is a SectionView, only the second is tried as the
                      // Section; the reversed order is tried only when the first is not a view.
                      view = tr.GetObject(sSet[0].ObjectId, OpenMode.ForRead) 
                          as SectionView;
                      if (view != null)
                      {
                          sect = tr.GetObject(sSet[1].ObjectId, OpenMode.ForRead)
                              as Section;
                      }
                      else
                      {
                          view = tr.GetObject(sSet[1].ObjectId, OpenMode.ForRead)
                              as SectionView;
                          sect = tr.GetObject(sSet[0].ObjectId, OpenMode.ForRead)
                              as Section;
                      }

                      if (view != null && sect != null)
                      {
                          if (view.ParentEntityId == sect.ParentId)
                              isTrue = true;
                          else
                              isTrue = false;
                      }
                      else
                          isTrue = false;
                      
                      tr.Commit();
                  }
              }
              else
                  isTrue = false;
          }
          else
              isTrue = false;

          return isTrue;
      }

      /// <summary>
      /// True when at least two items differ in descriptor class name; fewer than two items always
      /// give false.
      /// </summary>
      static public bool HasMoreThanOneTypes(Selection selection)
      {
          bool bMoreThanOne = false;

          if (selection.Count < 2)
              bMoreThanOne = false;
          else
          {
              // The first item's class name is the reference; the loop compares it with itself
              // first, which never differs.
              string strItemType = selection[0].GetClassName();
              foreach (var item in selection)
              {
                  if (!item.GetClassName().Equals(strItemType))
                  {
                      bMoreThanOne = true;
                      break;
                  }
              }
          }

          return bMoreThanOne;
      }

      /// <summary>
      /// Reads the pickfirst set; true only when it is non-empty and every object passes
      /// ProjectionUtil.IsProfileProjectionObject, which gets the id and the graphics system marker
      /// recorded at selection. A failed prompt or an empty set leaves false.
      /// </summary>
      static public bool ContainsOnlyProfileProjectionEnts()
      {
          bool isTrue = false;

          Document curDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;

          Editor ed = curDoc.Editor;
          PromptSelectionResult result = ed.SelectImplied();
          if (result.Status == PromptStatus.OK)
          {
              SelectionSet sSet = result.Value;
              foreach (SelectedObject item in sSet)
              {
                  // Setting true per item and breaking on the first failure makes the result
                  // reflect all items, not just the last.
                  if (ProjectionUtil.IsProfileProjectionObject(item.ObjectId, item.GraphicsSystemMarker))
                  {
                      isTrue = true;
                  }
                  else
                  {
                      isTrue = false;
                      break;
                  }
              }
          }

          return isTrue;
      }

      /// <summary>
      /// Same as the profile check, but each object must pass IsSectionProjectionObject; a failed
      /// prompt or an empty set gives false.
      /// </summary>
      static public bool ContainsOnlySectionProjectionEnts()
      {
          bool isTrue = false;

          Document curDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;

          Editor ed = curDoc.Editor;
          PromptSelectionResult result = ed.SelectImplied();
          if (result.Status == PromptStatus.OK)
          {
              SelectionSet sSet = result.Value;
              foreach (SelectedObject item in sSet)
              {
                  if (ProjectionUtil.IsSectionProjectionObject(item.ObjectId, item.GraphicsSystemMarker))
                  {
                      isTrue = true;
                  }
                  else
                  {
                      isTrue = false;
                      break;
                  }
              }
          }

          return isTrue;
      }

      /// <summary>
      /// Maps an item to its view frame group: a ViewFrameGroup maps to itself, a ViewFrame or
      /// MatchLine to its GroupId, and anything else or a null id to ObjectId.Null.
      /// </summary>
      static private ObjectId GetPlanProdVFGId(object obj)
      {
          ObjectId idVFG = ObjectId.Null;
          ObjectId id = (obj as IDataItem).ObjectId;
          if (id != ObjectId.Null)
          {
              if (IsDerivedFrom<Autodesk.Civil.Land.DatabaseServices.ViewFrameGroup>(id))
              {
                  idVFG = id;
              }
              else
              {
                  Document curDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
                  Database db = curDoc.Database;
                  TransactionManager tm = db.TransactionManager;
                  using (Transaction tr = tm.StartTransaction())
                  {
                      // The class is checked before opening, so objects of other types are never
                      // opened.
                      if (IsDerivedFrom<ViewFrame>(id))
                      {
                          ViewFrame vf = tr.GetObject(id, OpenMode.ForRead)
                              as ViewFrame;
                          if (vf != null)
                          {
                              idVFG = vf.GroupId;
                          }
                      }
                      else if (IsDerivedFrom<MatchLine>(id))
                      {
                          MatchLine ml = tr.GetObject(id, OpenMode.ForRead)
                              as MatchLine;
                          if (ml != null)
                          {
                              idVFG = ml.GroupId;
                          }
                      }
                      tr.Commit();
                  }
              }
          }

          return idVFG;
      }

      /// <summary>
      /// First rejects selections that contain two or more view frame groups, then checks that
      /// every item which maps to a group maps to the same group as the first item.
      /// </summary>
      static public bool IsInSameVFG(Selection selection)
      {
          bool isTrue = true;
          int countVFG = 0;
          foreach (var item in selection)
          {
              ObjectId id = ((IDataItem)item).ObjectId;
              if (id != ObjectId.Null)
              {
                  if (IsDerivedFrom<Autodesk.Civil.Land.DatabaseServices.ViewFrameGroup>(id))
                  {
                      countVFG++;
                      // Reaching a second group ends the count with false.
                      if (countVFG >= 2)
                      {
                          isTrue = false;
                          break;
                      }
                  }
              }
          }

          // Items mapping to null are ignored; {ViewFrame in G1, MatchLine in G1} gives true,
          // while {group G1, ViewFrame in G2} passes the count but fails here. If the first item
          // maps to null, any item with a group makes the result false.
          if (countVFG < 2)
          {
              ObjectId curIVFGId = GetPlanProdVFGId(selection[0]);
              foreach (var item in selection)
              {
                  ObjectId vfgId = GetPlanProdVFGId(item);
                  if (vfgId != ObjectId.Null && vfgId != curIVFGId)
                  {
                      isTrue = false;
                      break;
                  }
              }
          }

          return isTrue;
      }

      /// <summary>
      /// Counts the IX an object belongs to: a curb return alignment or profile gives 1 or 0 from
      /// IntersectionUtil, an offset alignment or profile gives the count from
      /// NumOffsetBelongsToIX, a corridor gives NumIXsInCorridor, and anything else, or a null id,
      /// gives 0.
      /// </summary>
      static public int NumBelongsToIX(object obj)
      {
          int num = 0;
          ObjectId id = (obj as IDataItem).ObjectId;
          if (!id.IsNull)
          {
              Document curDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
              Database db = curDoc.Database;
              TransactionManager tm = db.TransactionManager;
              using (Transaction tr = tm.StartTransaction())
              {
                  if (IsDerivedFrom<Alignment>(id))
                  {
                      Alignment align = tr.GetObject(id, OpenMode.ForRead)
                          as Alignment;
                      if (align != null)
                      {
                          // The nested if/else without braces binds each else to the nearest if,
                          // so only curb return objects reach IsIXCRAlignment.
                          if (align.AlignmentType == AlignmentType.CurbReturn)
                              if (IntersectionUtil.IsIXCRAlignment(align))
                                  num = 1;
                              else
                                  num = 0;
                          else if (align.AlignmentType == AlignmentType.Offset)
                              num = IntersectionUtil.NumOffsetBelongsToIX(align);
                          else
                              num = 0;
                      }
                  }
                  else if (IsDerivedFrom<Profile>(id))
                  {
                      Profile profile = tr.GetObject(id, OpenMode.ForRead)
                          as Profile;
                      if (profile != null)
                      {
                          if (profile.ProfileType == ProfileType.CurbReturnProfile)
                              if (IntersectionUtil.IsIXCRProfile(profile))
                                  num = 1;
                              else
                                  num = 0;
                          else if (profile.ProfileType == ProfileType.OffsetProfile)
                              num = IntersectionUtil.NumOffsetBelongsToIX(profile);
                          else
                              num = 0;
                      }
                  }
                  else if (IsDerivedFrom<Corridor>(id))
                  {
                      Corridor corridor = tr.GetObject(id, OpenMode.ForRead)
                          as Corridor;
                      if (corridor != null)
                      {
                          num = IntersectionUtil.NumIXsInCorridor(corridor);
                      }
                  }

                  tr.Commit();
              }
          }

          return num;
      }

      /// <summary>
      /// True when the count is exactly 1; an offset alignment counted as 2 fails here but passes
      /// BelongsToMoreThanOneIX.
      /// </summary>
      static public bool BelongsToOnlyOneIX(object obj)
      {
          return NumBelongsToIX(obj) == 1;
      }

      /// <summary>
      /// True when the count is 2 or more.
      /// </summary>
      static public bool BelongsToMoreThanOneIX(object obj)
      {
          return NumBelongsToIX(obj) > 1;
      }

      /// <summary>
      /// Checks every id against one candidate network: a Part must have that NetworkId, a
      /// ProfileViewPart is resolved through ModelPartId to its Part, and an Interference must list
      /// the candidate as Network1Id or Network2Id. Objects of other types are not checked, and a
      /// null candidate skips all checks and returns true.
      /// </summary>
      static private bool HasCommonNetwork(ObjectIdCollection objs, ObjectId idNetwork)
      {
          bool isTrue = true;
          if (!idNetwork.IsNull)
          {
              Document curDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
              Database db = curDoc.Database;
              TransactionManager tm = db.TransactionManager;
              using (Transaction tr = tm.StartTransaction())
              {
                  foreach (ObjectId id in objs)
                  {
                      if (IsDerivedFrom<Part>(id))
                      {
                          Part part = tr.GetObject(id, OpenMode.ForRead)
                              as Part;
                          if (part == null || part.NetworkId != idNetwork)
                          {
                              isTrue = false;
                              break;
                          }
                      }
                      else if (IsDerivedFrom<ProfileViewPart>(id))
                      {
                          ProfileViewPart pvpart = tr.GetObject(id, OpenMode.ForRead)
                              as ProfileViewPart;
                          // A ProfileViewPart that fails to open is skipped instead of failing the
                          // check.
                          if (pvpart == null)
                              continue;
                          Part part = tr.GetObject(pvpart.ModelPartId, OpenMode.ForRead)
                              as Part;
                          if (part == null || part.NetworkId != idNetwork)
                          {
                              isTrue = false;
                              break;
                          }
                      }
                      else if (IsDerivedFrom<Interference>(id))
                      {
                          Interference interf = tr.GetObject(id, OpenMode.ForRead)
                              as Interference;
                          if (interf == null 
                              || (interf.Network1Id != idNetwork && interf.Network2Id != idNetwork))
                          {
                              isTrue = false;
                              break;
                          }
                      }
                  }
                  tr.Commit();
              }
          }

          return isTrue;
      }

      /// <summary>
      /// Picks a candidate network from the first id and, when there are several ids, confirms it
      /// with HasCommonNetwork; an empty collection returns ObjectId.Null.
      /// </summary>
      static public ObjectId FindCommonNetwork(ObjectIdCollection objs)
      {
          ObjectId idNetwork = ObjectId.Null;
          if (objs.Count == 1)
          {
              Document curDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;

              Database db = curDoc.Database;
              TransactionManager tm = db.TransactionManager;
              using (Transaction tr = tm.StartTransaction())
              {
                  // With one id the network is read directly, with no cross-check needed.
                  ObjectId firstId = objs[0];
                  if (IsDerivedFrom<Part>(firstId))
                  {
                      Part part = tr.GetObject(firstId, OpenMode.ForRead)
                          as Part;
                      if (part != null)
                      {
                          idNetwork = part.NetworkId;
                      }
                  }
                  else if (IsDerivedFrom<ProfileViewPart>(firstId))
                  {
                      ProfileViewPart pvpart = tr.GetObject(firstId, OpenMode.ForRead)
                          as ProfileViewPart;
                      if (pvpart != null)
                      {
                          Part part = tr.GetObject(pvpart.ModelPartId, OpenMode.ForRead)
                              as Part;
                          if (part != null)
                          {
                              idNetwork = part.NetworkId;
                          }
                      }
                  }
                  else if (IsDerivedFrom<Interference>(firstId))
                  {
                      // A lone Interference yields its own id rather than a network id, which is
                      // non-null, so IsInSameNetwork accepts any single interference.
                      idNetwork = firstId;
                  }
                  tr.Commit();
              }
          }
          else if (objs.Count > 1)
          {
              Document curDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
              Database db = curDoc.Database;
              TransactionManager tm = db.TransactionManager;
              using (Transaction tr = tm.StartTransaction())
              {
                  // The candidate comes from the first id only; if that object is neither a Part,
                  // a ProfileViewPart nor an Interference, the result stays null.
                  ObjectId firstId = objs[0];
                  if (IsDerivedFrom<Part>(firstId))
                  {
                      Part part = tr.GetObject(firstId, OpenMode.ForRead)
                          as Part;
                      if (HasCommonNetwork(objs, part.NetworkId)) 
                      {
                          idNetwork = part.NetworkId;
                      }
                  }
                  else if (IsDerivedFrom<ProfileViewPart>(firstId))
                  {
                      ProfileViewPart pvpart = tr.GetObject(firstId, OpenMode.ForRead)
                          as ProfileViewPart;
                      if (pvpart != null)
                      {
                          Part part = tr.GetObject(pvpart.ModelPartId, OpenMode.ForRead)
                          as Part;
                          if (part != null && HasCommonNetwork(objs, part.NetworkId))
                          {
                              idNetwork = part.NetworkId;
                          }
                      }
                  }
                  else if (IsDerivedFrom<Interference>(firstId))
                  {
                      Interference interf = tr.GetObject(firstId, OpenMode.ForRead)
                          as Interference;
                      if (interf != null)
                      {
                          // An Interference spans two networks, so each is tried in turn;
                          // {interference of N1 and N2, pipe in N2} fails on N1 and returns N2.
                          if (HasCommonNetwork(objs, interf.Network1Id)) 
                          {
                              idNetwork = interf.Network1Id;
                          }
                          else if (HasCommonNetwork(objs, interf.Network2Id))
                          {
                              idNetwork = interf.Network2Id;
                          }
                      }
                  }
                  tr.Commit();
              }
          }
          return idNetwork;
      }

      /// <summary>
      /// Copies the items' ObjectIds in selection order, so selection[0] supplies the candidate
      /// network.
      /// </summary>
      static private ObjectId FindCommonNetwork(Selection selection)
      {
          ObjectId[] objs = new ObjectId[selection.Count];
          for (int i = 0; i < selection.Count; i++)
          {
              objs[i] = ((IDataItem)selection[i]).ObjectId;
          }
          return FindCommonNetwork(new ObjectIdCollection(objs));
      }

      /// <summary>
      /// True exactly when FindCommonNetwork finds a non-null id.
      /// </summary>
      static public bool IsInSameNetwork(Selection selection)
      {
          bool isTrue = true;

          ObjectId idNetwork = FindCommonNetwork(selection);
          if (idNetwork.IsNull)
              isTrue = false;

          return isTrue;
      }
      /// <summary>
      /// Maps each item to a view id, a Graph to itself and a LabelGroup to its FeatureId, and
      /// requires all to match the first; any other object type maps to null and fails. Null ids
      /// are skipped, so an empty selection gives true.
      /// </summary>
      static public bool IsInSameView(Selection selection)
      {
          bool isTrue = true;
          ObjectId viewGroupId = ObjectId.Null;
          foreach (var item in selection)
          {
              ObjectId id = ((IDataItem)item).ObjectId;
              if (id != ObjectId.Null)
              {
                  ObjectId curViewGroupId = ObjectId.Null;

                  if (IsDerivedFrom<Graph>(id))
                  {
                      curViewGroupId = id;
                  }
                  else if (IsDerivedFrom<LabelGroup>(id))
                  {
                      Database db = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;
                      TransactionManager tm = db.TransactionManager;
                      // A transaction is opened per label group, only for that one read.
                      using (Transaction tr = tm.StartTransaction())
                      {
                          LabelGroup labelGroup = tr.GetObject(id, OpenMode.ForRead) as LabelGroup;
                          if (labelGroup != null)
                          {
                              curViewGroupId = labelGroup.FeatureId;
                          }
                          else
                          {
                              isTrue = false;
                              // This break leaves the foreach loop; the using block disposes the
                              // transaction on the way out.
                              break;
                          }
                          tr.Commit();
                      }
                  }

                  // A label group with a null FeatureId fails the same way as an unsupported type.
                  if (curViewGroupId == ObjectId.Null)
                  {
                      isTrue = false;
                      break;
                  }

                  // The first resolved view becomes the reference; a graph G1 plus a label group
                  // of G1 passes, while adding a graph G2 returns false.
                  if (viewGroupId == ObjectId.Null)
                      viewGroupId = curViewGroupId;
                  else if (viewGroupId != curViewGroupId)
                  {
                      isTrue = false;
                      break;
                  }
              }
          }

          return isTrue;
      }
      #endregion
    }

}
