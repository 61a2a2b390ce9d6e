/*
 * Attaches and detaches the AEC data-binding handlers on contextual ribbon tabs as AutoCAD shows
 * and hides them. RegisterPaletteSetEventHandler waits for the ribbon palette set to be created,
 * and RegisterContextualTabEventHandler then subscribes to ContextualTabDisplayed and to
 * system-variable changes. On each tab change, displayed tabs get Activated, HostEvent or both,
 * picked by the tab id with its group prefix stripped, and hidden tabs lose those handlers plus
 * some split-button and command-button handlers. Every handler target comes from one lazily
 * created DataBindings object, and AecRibbonUtils.CachedEditorNameID records the current in-place
 * editor whenever AECEIPINPROGRESS reads 1.
 */
using System;
using Autodesk.Aec.DatabaseServices;
using Autodesk.Aec.UI.Ribbon.Data;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Windows;
using Autodesk.Internal.Windows;

namespace Autodesk.Aec.UI.Ribbon.ApplicationServices
{
    /// <summary>
    /// Inside the Autodesk.Aec.UI.Ribbon namespace, the using alias makes the name Application
    /// refer to this class, so every AutoCAD Application member below is written fully qualified.
    /// </summary>
    public class Application
    {
        /// <summary>
        /// Holds the single DataBindings object; it is created on the first read of UIBindings and
        /// reused for every later read.
        /// </summary>
        private static DataBindings m_DataBindings;
        public static DataBindings UIBindings
        {
            get
            {
                // One shared instance matters for detaching: a later -= only removes a handler
                // when the delegate has the same target object as the one added with +=.
                if (m_DataBindings == null)
                    m_DataBindings = new DataBindings();
                return m_DataBindings;
            }
        }
    }
}

namespace Autodesk.Aec.UI.Ribbon
{
    using Application = Autodesk.Aec.UI.Ribbon.ApplicationServices.Application;

    /// <summary>
    /// Ties contextual ribbon tab events to the handlers on Application.UIBindings and to the
    /// static JoinFacesProps and SlabEdgeEditProfileInPlace handlers.
    /// </summary>
    public static class AecRibbonServices
    {
        /// <summary>
        /// Add the event handler for capturing the RibbonPaletteSetCreated
        /// </summary>
        public static void RegisterPaletteSetEventHandler()
        {
            // Contextual-tab wiring cannot happen before the palette set exists, because
            // RegisterContextualTabEventHandler does nothing while RibbonPaletteSet is null; this
            // subscription lets it run again once the set is created.
            Autodesk.AutoCAD.Ribbon.RibbonServices.RibbonPaletteSetCreated += 
                new EventHandler(RibbonServices_RibbonPaletteSetCreated);
        }

        /// <summary>
        /// Runs when AutoCAD creates the ribbon palette set and only forwards to
        /// RegisterContextualTabEventHandler, which can now find a non-null RibbonPaletteSet.
        /// </summary>
        private static void RibbonServices_RibbonPaletteSetCreated(object sender, EventArgs e)
        {
            RegisterContextualTabEventHandler();
        }

        /// <summary>
        /// Add the event handler for capturing the ContextualTabDisplayed
        /// </summary>
        public static void RegisterContextualTabEventHandler()
        {
            // With no palette set, nothing is subscribed and the editor-name dictionary is not
            // filled; the palette-set-created handler gives this method another chance.
            if (Autodesk.AutoCAD.Ribbon.RibbonServices.RibbonPaletteSet != null)
            {
                // The tab handler goes on first, then InitEditorNameIDDict fills
                // AecRibbonUtils.EditorNameIDDict before PropertyChanged is hooked. That order
                // matters: OnSystemVariableChanged leads to UpdateCachedEditorNameID, which reads
                // the dictionary. SystemVariables is cast through object to INotifyPropertyChanged
                // to get at the change event.
                Autodesk.AutoCAD.Ribbon.RibbonServices.RibbonPaletteSet.ContextualTabDisplayed
                           += new EventHandler<Autodesk.AutoCAD.Ribbon.ContextualTabEventArgs>(
                                   RibbonPaletteSet_ContextualTabDisplayed);

                // AECEIPINPROGRESS
                AecRibbonUtils.InitEditorNameIDDict();
                ((System.ComponentModel.INotifyPropertyChanged)(object)Autodesk.AutoCAD.ApplicationServices.Application.UIBindings.SystemVariables).
                   PropertyChanged += OnSystemVariableChanged;
            }
        }

        /// <summary>
        /// Remove the event handler for capturing the ContextualTabDisplayed
        /// </summary>
        public static void UnregisterContextualTabEventHandler()
        {
            // Removes only the ContextualTabDisplayed subscription; the system-variable
            // PropertyChanged subscription made at registration stays in place.
            if (Autodesk.AutoCAD.Ribbon.RibbonServices.RibbonPaletteSet != null)
            {
                // A new delegate works for removal because two delegates to the same static method
                // with no target compare equal.
                Autodesk.AutoCAD.Ribbon.RibbonServices.RibbonPaletteSet.ContextualTabDisplayed
                           -= new EventHandler<Autodesk.AutoCAD.Ribbon.ContextualTabEventArgs>(
                                   RibbonPaletteSet_ContextualTabDisplayed);
            }
        }

        /// <summary>
        /// Runs on a change to any system variable, not only AECEIPINPROGRESS, so it reads that
        /// variable again every time.
        /// </summary>
        static void OnSystemVariableChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Value is unboxed straight to short, which succeeds only if the boxed value is a
            // short. The cache is refreshed only while the value is 1; other values leave
            // CachedEditorNameID as it was.
            if ((short)Autodesk.AutoCAD.ApplicationServices.Application.UIBindings.SystemVariables["AECEIPINPROGRESS"].Value == 1)
                UpdateCachedEditorNameID();
        }

        /// <summary>
        /// Records which in-place editor is active so the ribbon can use the cached value during
        /// in-place editing, going by the comment below.
        /// </summary>
        static void UpdateCachedEditorNameID()
        {
            // Returning here comes before the reset below, so with no active document the
            // previously cached editor id is kept.
            if (null == Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument)
                return; // the palettesets will not be shown
            // In the inplace editing mode
            // Make use of the cached results (Editor Type) during the inplace editing
            // instead of using the Autodesk.Aec.DatabaseServices.InplaceEditorUtilities.GetInplaceEditor
            AecRibbonUtils.CachedEditorNameID = AecRibbonUtils.EditorNameID.eNoInplaceEditor;
            // The reset to eNoInplaceEditor just above makes it the result whenever no editor is
            // found or its class is not in the dictionary.
            Database db = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;
            // Asks the AEC database layer for the object id of the in-place editor currently in
            // edit mode in the active drawing.
            ObjectId edId = InplaceEditorUtilities.InplaceEditorIdInInPlaceEditMode(db);

            // The lookup key is the runtime class name of the editor object. For example, a null
            // id or a class name missing from EditorNameIDDict leaves eNoInplaceEditor, and a
            // listed name stores its mapped EditorNameID.
            if (edId != ObjectId.Null &&
                AecRibbonUtils.EditorNameIDDict.ContainsKey(edId.ObjectClass.Name))
            {
                AecRibbonUtils.CachedEditorNameID = AecRibbonUtils.EditorNameIDDict[edId.ObjectClass.Name];
            }
        }

        /// <summary>
        /// Wire the events to the tabs while it is displayed (Contextual Tabs)
        /// </summary>
        static void RibbonPaletteSet_ContextualTabDisplayed(object sender, 
                             Autodesk.AutoCAD.Ribbon.ContextualTabEventArgs e)
        {
            string tabId;

            // For each displayed tab, the if/else-if chain picks at most one tab-specific case,
            // checked in order, so an id matching an early case never reaches EIPProps.Contain.
            // The JoinFaces and SlabEdgeEditProfileInPlace checks come after the chain and run on
            // their own, so a tab can receive their handler as well.
            foreach (RibbonTab tab in e.DisplayedTabs)
            {
                // Ribbon tab ids can carry a group prefix ("Group.TabId"), so the comparisons
                // below use the bare tab id.
                tabId = removeGroupId(tab.Id);
                if(tabId == "AECID_ContextualWallTab")
                {
                    // The wall tab gets only an Activated handler here; the hidden-tab branch also
                    // removes split-button DropDownOpened handlers, which this loop does not add.
                    tab.Activated += new EventHandler(
                        Application.UIBindings.WallProps.WallTab_ActivatedEvent);
                }
                else if(tabId == "AECID_Contextual_SpaceTab")
                {
                    // The space tab needs both a handler for when it becomes active and one for
                    // host events raised on it.
                    tab.Activated += new EventHandler(
                        Application.UIBindings.CommonProperties.SpaceTab_ActivatedEvent);
                    tab.HostEvent += new EventHandler<HostEventArgs>(
                        Application.UIBindings.CommonProperties.SpaceTab_HostEvent);
                }
                else if(tabId == "AECID_Contextual_StructuralMemberTab")
                {
                    tab.Activated += new EventHandler(
                        Application.UIBindings.CommonProperties.MemberTab_ActivatedEvent);
                }
                else if (EIPProps.Contain(tabId))
                {
                    //EIP support for Wall, Door/Window and Slab
                    tab.HostEvent += new EventHandler<HostEventArgs>(
                        Application.UIBindings.EIPProps.IsSelected_HostEvent);
                    // Every tab accepted by EIPProps.Contain gets IsSelected_HostEvent; the nested
                    // checks then add at most one extra handler per tab. A tab that
                    // EIPProps.Contain accepts but that matches none of these ids gets only
                    // IsSelected_HostEvent.
                    if (tabId == "AECID_IPE_DWOTab")
                    {
                        tab.Activated += new EventHandler(
                            Application.UIBindings.EIPProps.DOW_EIPTab_ActivatedEvent);
                    }
                    else if (tabId == "AECID_IPE_SlabTab")
                    {
                        tab.Activated += new EventHandler(
                            Application.UIBindings.EIPProps.Slab_EIPTab_ActivatedEvent);
                    }
                    else if (tabId == "AECID_IPE_SlabEdgeProfileTab")
                    {
                        tab.Activated += new EventHandler(
                            Application.UIBindings.EIPProps.SlabEdgeProfile_EIPTab_ActivatedEvent);
                    }
                    else if(tabId == "AECID_IPE_WallRoofFloorLineTab")
                    {
                        // The wall roof/floor line EIP tab differs from the other EIP tabs here,
                        // getting a second HostEvent handler instead of an Activated handler.
                        tab.HostEvent += new EventHandler<HostEventArgs>(
                            Application.UIBindings.EIPProps.WallRoofFloorLine_EIPTab_HostEvent);
                    }
                }
                else if (tabId == "AECID_Contextual_AECDimensionTab")
                {
                    // The dimension tab gets two HostEvent handlers; the multicast event calls
                    // both, in the order they were added.
                    tab.HostEvent += new EventHandler<HostEventArgs>(
                        Application.UIBindings.CommonProperties.DimensionGroupTab_HostEvent);
                    tab.HostEvent += new EventHandler<HostEventArgs>(
                        Application.UIBindings.CommonProperties.AnnotationScalingPanel_HostEvent);
                }
                else if (tabId == "AECID_ContextualTagTab" || 
                        tabId == "AECID_ContextualMVBlockTab")
                {
                    // The tag and multi-view block tabs share MVBlockTab_HostEvent, and only the
                    // tag tab also gets the annotation scaling handler.
                    tab.HostEvent += new EventHandler<HostEventArgs>(
                        Application.UIBindings.CommonProperties.MVBlockTab_HostEvent);
                   if(tabId == "AECID_ContextualTagTab")
                   {
                    tab.HostEvent += new EventHandler<HostEventArgs>(
                        Application.UIBindings.CommonProperties.AnnotationScalingPanel_HostEvent);
                   }
                }
                else if(tabId == "AECID_Contextual_RailingTab")
                {
                    tab.HostEvent += new EventHandler<HostEventArgs>(
                        Application.UIBindings.CommonProperties.RailingTab_HostEvent);
                }
                else if(tabId == "AECID_Contextual_StairTab")
                {
                    // Like the space tab, the stair tab gets both an Activated and a HostEvent
                    // handler.
                    tab.Activated += new EventHandler(
                        Application.UIBindings.CommonProperties.StairTab_ActivatedEvent);
                    tab.HostEvent += new EventHandler<HostEventArgs>(
                        Application.UIBindings.CommonProperties.StairTab_HostEvent);
                }
                else if(tabId == "AECID_Contextual_BldgSectionLine" ||
                         tabId == "AECID_Contextual_BldgElevationLine")
                {
                    // The section line and elevation line tabs share one handler.
                    tab.HostEvent += new EventHandler<HostEventArgs>(
                        Application.UIBindings.CommonProperties.BldgSELineTab_HostEvent);
                }
                else if(tabId == "AECID_Contextual_ZoneTab")
                {
                    tab.HostEvent += new EventHandler<HostEventArgs>(
                        Application.UIBindings.CommonProperties.ZoneTab_HostEvent);
                }
                else if(tabId == "AECID_Contextual_SlabTab")
                {
                    tab.HostEvent += new EventHandler<HostEventArgs>(
                        Application.UIBindings.CommonProperties.SlabTab_HostEvent);
                }
                else if(tabId == "AECID_Contextual_RoofSlabTab")
                {
                    tab.HostEvent += new EventHandler<HostEventArgs>(
                        Application.UIBindings.CommonProperties.RoofSlabTab_HostEvent);
                }
                // JoinFaces
                if(JoinFacesProps.Contain(tabId))
                {
                    // Checked apart from the chain above, so any tab that JoinFacesProps.Contain
                    // accepts, including one already handled above, also gets the static
                    // join-faces handler.
                    tab.HostEvent += new EventHandler<HostEventArgs>(
                        JoinFacesProps.JoinFacesCmdBtn_HostEvent);
                }
                // SlabEdgeEditProfileInPlace
                if(SlabEdgeEditProfileInPlace.Contain(tabId))
                {
                    // Also independent of the chain; the handler is a static member of
                    // SlabEdgeEditProfileInPlace, not part of UIBindings.
                    tab.HostEvent += new EventHandler<HostEventArgs>(
                        SlabEdgeEditProfileInPlace.SlabBaseEditProfileInPlaceCmdBtn_HostEvent);
                }
            }

            string tabId2;
            RibbonSplitButton splitBtn;
            AutoCAD.Ribbon.RibbonCommandButton combtn;
            // Mirrors the displayed-tab loop with -=, plus removal of DropDownOpened and
            // command-button handlers found inside the tab. Removing a handler that is not
            // subscribed does nothing, so each removal holds even if that handler was never added.
            foreach (RibbonTab tab in e.HiddenTabs)
            {
                tabId2 = removeGroupId(tab.Id);
                if(tabId2 == "AECID_ContextualWallTab")
                {
                    // FindItem gives null when no item has the id, and the as cast gives null when
                    // the item is not a RibbonSplitButton; either way the null check skips that
                    // button.
                    splitBtn = tab.FindItem("AecWallSweepSplitButton") as RibbonSplitButton;
                    if (splitBtn != null)
                    {
                        splitBtn.DropDownOpened -= new EventHandler<EventArgs>(
                            Application.UIBindings.WallProps.WallSweepSplitBtn_DropDownOpened);
                    }

                    splitBtn = tab.FindItem("AecWallPlanModifierSplitButton") as RibbonSplitButton;
                    if (splitBtn != null)
                    {
                        splitBtn.DropDownOpened -= new EventHandler<EventArgs>(
                            Application.UIBindings.WallProps.WallPlanModifierSplitBtn_DropDownOpened);
                    }

                    splitBtn = tab.FindItem("AecWallBodyModifierSplitButton") as RibbonSplitButton;
                    if (splitBtn != null)
                    {
                        splitBtn.DropDownOpened -= new EventHandler<EventArgs>(
                            Application.UIBindings.WallProps.WallBodyModifierSplitBtn_DropDownOpened);
                    }

                    splitBtn = tab.FindItem("AecWallInterferenceConditionSplitButton") as RibbonSplitButton;
                    if (splitBtn != null)
                    {
                        splitBtn.DropDownOpened -= new EventHandler<EventArgs>(
                            Application.UIBindings.WallProps.WallInterferenceConditionSplitBtn_DropDownOpened);
                    }

                    splitBtn = tab.FindItem("AecRibbonCleanUpEIPSplitButton") as RibbonSplitButton;
                    if (splitBtn != null)
                    {
                        splitBtn.DropDownOpened -= new EventHandler<EventArgs>(
                            Application.UIBindings.WallProps.WallCleanUpEIPSplitBtn_DropDownOpened);
                    }

                    // Activated is removed after the split buttons; the same pattern repeats for
                    // each tab id below.
                    tab.Activated -= new EventHandler(
                        Application.UIBindings.WallProps.WallTab_ActivatedEvent);
                }
                else if(tabId2 == "AECID_Contextual_SpaceTab")
                {
                    splitBtn = tab.FindItem("AECID_Zone") as RibbonSplitButton;
                    if (splitBtn != null)
                    {
                        splitBtn.DropDownOpened -= new EventHandler<EventArgs>(
                            Application.UIBindings.CommonProperties.zoneSplitBtn_DropDownOpened);
                    }

                    tab.Activated -= new EventHandler(
                        Application.UIBindings.CommonProperties.SpaceTab_ActivatedEvent);
                    tab.HostEvent -= new EventHandler<HostEventArgs>(
                        Application.UIBindings.CommonProperties.SpaceTab_HostEvent);
                }
                else if (tabId2 == "AECID_Contextual_StructuralMemberTab")
                {
                    splitBtn = tab.FindItem("StructureMemberBodyModifierSplitButton") as RibbonSplitButton;
                    if (splitBtn != null)
                    {
                        splitBtn.DropDownOpened -= new EventHandler<EventArgs>(
                            Application.UIBindings.CommonProperties.MemberBodyModifierSplitBtn_DropDownOpened);
                    }

                    splitBtn = tab.FindItem("StructureMemberInterferenceConditionSplitButton") as RibbonSplitButton;
                    if (splitBtn != null)
                    {
                        splitBtn.DropDownOpened -= new EventHandler<EventArgs>(
                            Application.UIBindings.CommonProperties.MemberInterferenceConditionSplitBtn_DropDownOpened);
                    }

                    // RibbonCommandButton here is the AutoCAD ribbon type, not the
                    // Autodesk.Windows one; the as cast yields null for any other item type.
                    combtn = tab.FindItem("AECID_MemberTrimPlanes") as AutoCAD.Ribbon.RibbonCommandButton;
                    if (combtn != null)
                    {
                        combtn.HostEvent -= new EventHandler<HostEventArgs>(
                            Application.UIBindings.CommonProperties.MemberTrimPlanesBtn_HostEvent);
                    }

                    tab.Activated -= new EventHandler(
                        Application.UIBindings.CommonProperties.MemberTab_ActivatedEvent);
                }
                else if (EIPProps.Contain(tabId2))
                {
                    //EIP support for Wall, Door/Window and Slab
                    tab.HostEvent -= new EventHandler<HostEventArgs>(
                        Application.UIBindings.EIPProps.IsSelected_HostEvent);
                    // These are separate ifs rather than else-ifs, but the ids differ, so at most
                    // one matches, just as in the displayed-tab loop.
                    if (tabId2 == "AECID_IPE_DWOTab")
                    {
                        tab.Activated -= new EventHandler(
                            Application.UIBindings.EIPProps.DOW_EIPTab_ActivatedEvent);
                    }
                    if (tabId2 == "AECID_IPE_SlabTab")
                    {
                        tab.Activated -= new EventHandler(
                            Application.UIBindings.EIPProps.Slab_EIPTab_ActivatedEvent);
                    }
                    if (tabId2 == "AECID_IPE_SlabEdgeProfileTab")
                    {
                        tab.Activated -= new EventHandler(
                            Application.UIBindings.EIPProps.SlabEdgeProfile_EIPTab_ActivatedEvent);
                    }
                    if(tabId2 == "AECID_IPE_WallRoofFloorLineTab")
                    {
                        tab.HostEvent -= new EventHandler<HostEventArgs>(
                            Application.UIBindings.EIPProps.WallRoofFloorLine_EIPTab_HostEvent);
                    }
                }
                else if (tabId2 == "AECID_Contextual_AECDimensionTab")
                {
                    tab.HostEvent -= new EventHandler<HostEventArgs>(
                        Application.UIBindings.CommonProperties.DimensionGroupTab_HostEvent);
                    tab.HostEvent -= new EventHandler<HostEventArgs>(
                        Application.UIBindings.CommonProperties.AnnotationScalingPanel_HostEvent);
                }
                else if (tabId2 == "AECID_ContextualTagTab" || 
                        tabId2 == "AECID_ContextualMVBlockTab")
                {
                    tab.HostEvent -= new EventHandler<HostEventArgs>(
                        Application.UIBindings.CommonProperties.MVBlockTab_HostEvent);
                   // The tag tab loses the annotation scaling handler that only it received,
                   // mirroring the displayed-tab branch.
                   if(tabId2 == "AECID_ContextualTagTab")
                   {
                        tab.HostEvent -= new EventHandler<HostEventArgs>(
                        Application.UIBindings.CommonProperties.AnnotationScalingPanel_HostEvent);
                   }
                }
                else if(tabId2 == "AECID_Contextual_RailingTab")
                {
                    tab.HostEvent -= new EventHandler<HostEventArgs>(
                        Application.UIBindings.CommonProperties.RailingTab_HostEvent);
                }
                else if(tabId2 == "AECID_Contextual_StairTab")
                {
                    splitBtn = tab.FindItem("StairBodyModifierSplitButton") as RibbonSplitButton;
                    if (splitBtn != null)
                    {
                        splitBtn.DropDownOpened -= new EventHandler<EventArgs>(
                            Application.UIBindings.CommonProperties.StairBodyModifierSplitBtn_DropDownOpened);
                    }

                    splitBtn = tab.FindItem("StairInterferenceConditionSplitButton") as RibbonSplitButton;
                    if (splitBtn != null)
                    {
                        splitBtn.DropDownOpened -= new EventHandler<EventArgs>(
                            Application.UIBindings.CommonProperties.StairInterferenceConditionSplitBtn_DropDownOpened);
                    }

                    tab.Activated -= new EventHandler(
                        Application.UIBindings.CommonProperties.StairTab_ActivatedEvent);
                    tab.HostEvent -= new EventHandler<HostEventArgs>(
                        Application.UIBindings.CommonProperties.StairTab_HostEvent);
                }
                else if(tabId2 == "AECID_Contextual_BldgSectionLine" ||
                        tabId2 == "AECID_Contextual_BldgElevationLine")
                {
                    tab.HostEvent -= new EventHandler<HostEventArgs>(
                        Application.UIBindings.CommonProperties.BldgSELineTab_HostEvent);

                }
                else if (tabId2 == "AECID_Contextual_ZoneTab")
                {
                    tab.HostEvent -= new EventHandler<HostEventArgs>(
                        Application.UIBindings.CommonProperties.ZoneTab_HostEvent);
                }
                else if (tabId2 == "AECID_Contextual_SlabTab")
                {
                    splitBtn = tab.FindItem("SlabBodyModifierSplitButton") as RibbonSplitButton;
                    if (splitBtn != null)
                    {
                        splitBtn.DropDownOpened -= new EventHandler<EventArgs>(
                            Application.UIBindings.CommonProperties.SlabBodyModifierSplitBtn_DropDownOpened);
                    }

                    splitBtn = tab.FindItem("SlabInterferenceConditionSplitButton") as RibbonSplitButton;
                    if (splitBtn != null)
                    {
                        splitBtn.DropDownOpened -= new EventHandler<EventArgs>(
                            Application.UIBindings.CommonProperties.SlabInterferenceConditionSplitBtn_DropDownOpened);
                    }

                    // The slab tab loses both split-button handlers and its HostEvent handler; the
                    // roof slab branch below does the same with its own item ids.
                    tab.HostEvent -= new EventHandler<HostEventArgs>(
                        Application.UIBindings.CommonProperties.SlabTab_HostEvent);
                }
                else if (tabId2 == "AECID_Contextual_RoofSlabTab")
                {
                    splitBtn = tab.FindItem("AECID_RoofSlabBodyModifiers") as RibbonSplitButton;
                    if (splitBtn != null)
                    {
                        splitBtn.DropDownOpened -= new EventHandler<EventArgs>(
                            Application.UIBindings.CommonProperties.RoofSlabBodyModifierSplitBtn_DropDownOpened);
                    }

                    splitBtn = tab.FindItem("RoofSlabInterferenceConditionSplitButton") as RibbonSplitButton;
                    if (splitBtn != null)
                    {
                        splitBtn.DropDownOpened -= new EventHandler<EventArgs>(
                            Application.UIBindings.CommonProperties.RoofSlabInterferenceConditionSplitBtn_DropDownOpened);
                    }

                    tab.HostEvent -= new EventHandler<HostEventArgs>(
                        Application.UIBindings.CommonProperties.RoofSlabTab_HostEvent);
                }
                // JoinFaces
                if(JoinFacesProps.Contain(tabId2))
                {
                    // Mirrors the join-faces attach, again outside the if/else-if chain.
                    tab.HostEvent -= new EventHandler<HostEventArgs>(
                        JoinFacesProps.JoinFacesCmdBtn_HostEvent);
                }
                // SlabEdgeEditProfileInPlace
                if(SlabEdgeEditProfileInPlace.Contain(tabId2))
                {
                    // Mirrors the SlabEdgeEditProfileInPlace attach.
                    tab.HostEvent -= new EventHandler<HostEventArgs>(
                        SlabEdgeEditProfileInPlace.SlabBaseEditProfileInPlaceCmdBtn_HostEvent);
                }
            }
        }

        /// <summary>
        /// To get the tab Id witho GroupId
        /// </summary>
        /// <param name="tabSetId">Tab Id (Group Id.Tab Id)</param>
        /// <returns>Tab Id without GroupId </returns>
        internal static string removeGroupId(string tabSetId)
        {
            string tabId = tabSetId;
            // A null tabSetId throws here, since IndexOf is called on it.
            int dotIdx = tabSetId.IndexOf('.');
            if (dotIdx > 0)
            {
                // An id ending in a dot gives an empty string, since Substring at the string's
                // length is allowed.
                tabId = tabSetId.Substring(dotIdx+1);
            }
            return tabId;
        }
    }
}
