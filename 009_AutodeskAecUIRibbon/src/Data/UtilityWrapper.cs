using System;
using System.ComponentModel;
using System.Collections.Specialized;
using Autodesk.AutoCAD.Ribbon;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Aec.Arch.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Aec.DatabaseServices;
using Autodesk.AutoCAD.Windows.Data;
using Autodesk.Aec.ApplicationServices;
using AcadApplication = Autodesk.AutoCAD.ApplicationServices.Application;
using ObjectId = Autodesk.AutoCAD.DatabaseServices.ObjectId;

namespace Autodesk.Aec.UI.Ribbon.Data
{
    // Inside the namespace, so that it wins over the host's Autodesk.Aec.Utility namespace.
    using Utility = Autodesk.Aec.DatabaseServices.Utility;

    /// <summary>
    /// This class is part of a workaround until the Ribbon team has implemented a solution for volatile combo box content.
    /// Some ribbon controls should dynamically reflect the content of a style collection of the current drawing.
    /// Additionally, this collection is dependent on the current selection.
    /// Actually, there is no solution in the ribbon namespace to handle combo box contents using callback routines or data binding,
    /// so this wrapper raises property change notifications whenever the ribbon content has to be refreshed.
    /// </summary>
    public class UtilityWrapper : INotifyPropertyChanged
    {
        /// <summary>
        /// Names raised with this event must match the property names exactly, or bound ribbon
        /// items won't refresh.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Whether wall justification line is displayed
        /// </summary>
        public bool IsWallJustificationLineDisplayed
        {
            set
            {
                try
                {
                    // The assigned value is ignored, so every set flips the display, even when
                    // setting false while it is already off. The trailing space ends the command
                    // like Enter. The command runs when the command line is idle, so the getter
                    // may not show the new state at once.
                    AcadApplication.DocumentManager.MdiActiveDocument.SendStringToExecute("_AecWallJustificationDisplayToggle ", true, false, true);
                }
                catch (Autodesk.AutoCAD.Runtime.Exception)
                {
                }
            }
            get
            {
                // This stays false unless a wall graph representation is found. Only AutoCAD
                // runtime exceptions are caught and mapped to false; other exception types
                // propagate.
                bool ret = false;
                try
                {
                    Database db = AcadApplication.DocumentManager.MdiActiveDocument.Database;
                    if (db == null)
                    {
                        return false;
                    }

                    DisplayRepresentationManager disprepmgr = new DisplayRepresentationManager(db);
                    if (disprepmgr == null)
                    {
                        return false;
                    }

                    Autodesk.AutoCAD.DatabaseServices.TransactionManager tManager = db.TransactionManager;
                    // The transaction only reads. An early return disposes it without Commit,
                    // which aborts it with no effect on the drawing.
                    using (Transaction tr = tManager.StartOpenCloseTransaction())
                    {
                        ObjectId drawingSetupId = DrawingSetupVariables.GetInstance(db, false);
                        // A missing or erased drawing setup means the display is reported as off.
                        if (drawingSetupId == ObjectId.Null || drawingSetupId.IsErased)
                        {
                            return false;
                        }

                        // Get the active display configuration for current viewport
                        ObjectId dispId = disprepmgr.DisplayConfigurationIdForCurrentViewport;
                        // With no display configuration for the current viewport, the transaction
                        // commits without a search and the result stays false.
                        if (!dispId.IsNull)
                        {
                            tr.GetObject(dispId, OpenMode.ForRead);

                            // Setup StreamVector with the current display controlled values
                            StreamVector streamVec = new StreamVector(db);
                            // PushDisplayParameters must be paired with the PopDisplayParameters
                            // below. DisplaySetId is read between the two calls. The break in the
                            // loop leaves only the loop, so the pop still runs.
                            streamVec.PushDisplayParameters(dispId, tr);

                            ObjectId dispSetId = streamVec.DisplaySetId;

                            // Recreate DisplaySet from Id, look for the DisplayRepresentation
                            DisplaySet ds = tr.GetObject(dispSetId, OpenMode.ForRead) as DisplaySet;
                            DisplayRepresentationIdCollection drs = ds.DisplayRepresentationIds;

                            // Search for 2D wall display representation ("AecDbDispRepWallGraph")
                            foreach (ObjectId dispRepId in drs)
                            {
                                // This compares the runtime class name exactly and
                                // case-sensitively. Any representation of this class in the active
                                // display set makes the getter return true.
                                string name = dispRepId.ObjectClass.Name;
                                bool isWallGraph = name.Equals("AecDbDispRepWallGraph");
                                if (isWallGraph)
                                {
                                    ret = true;
                                    break; // found the desired class id
                                }
                            }

                            streamVec.PopDisplayParameters();
                        }

                        tr.Commit();
                    }
                }
                catch (Autodesk.AutoCAD.Runtime.Exception)
                {
                }
                return ret;
            }
        }

        /// <summary>
        /// Access to the available names of current drawing
        /// </summary>
        public System.Collections.Specialized.StringCollection AvailableWallEndcapStyleNames
        {
            get
            {
                // This stays null if an AutoCAD runtime exception occurs, so bound combo boxes
                // must accept null.
                System.Collections.Specialized.StringCollection nameColl = null;
                try
                {
                    Database db = AcadApplication.DocumentManager.MdiActiveDocument.Database;
                    nameColl = Utility.GetAvailableWallEndcapStyleNames(db);
                }
                catch (Autodesk.AutoCAD.Runtime.Exception)
                {
                }
                return nameColl;
            }
        }

        /// <summary>
        /// Access to the available names of current drawing
        /// </summary>
        public System.Collections.Specialized.StringCollection AvailableOpeningEndcapStyleNames
        {
            get
            {
                System.Collections.Specialized.StringCollection nameColl = null;
                try
                {
                    Database db = AcadApplication.DocumentManager.MdiActiveDocument.Database;
                    nameColl = Utility.GetAvailableOpeningEndcapStyleNames(db);
                }
                catch (Autodesk.AutoCAD.Runtime.Exception)
                {
                }
                return nameColl;
            }
        }

        private void ribbonPaletteSet_ContextualTabDisplayed(object sender, ContextualTabEventArgs e)
        {
            // Refreshes happen only when exactly one contextual tab is displayed; with several
            // tabs nothing is raised. Tab ids must match the ribbon definitions exactly.
            if (e.DisplayedTabs.Count == 1 && PropertyChanged != null)
            {
                // Using a combination of bindings and refreshes to keep the properties of
                // the ribbon item consistent with the current drawing. The ribbon doesn't offer
                // the same clean way to do databinding as for example Winforms.
                switch (e.DisplayedTabs[0].Id)
                {
                    case "ACA.AECID_ContextualWallTab":
                        // Syncing the items in the ribbon context tabs with the proper drawing objects.
                        PropertyChanged(this, new PropertyChangedEventArgs("AvailableWallEndcapStyleNames"));
                        // Only the wall tab also refreshes the justification line state; opening
                        // tabs refresh just their endcap names.
                        PropertyChanged(this, new PropertyChangedEventArgs("IsWallJustificationLineDisplayed"));
                        break;
                    case "ACA.AECID_Contextual_MultiDoorWindowAssemblyTab":
                    case "ACA.AECID_ContextualOpeningTab":
                    case "ACA.AECID_ContextualDoorTab":
                    case "ACA.AECID_ContextualWindowTab":
                    case "ACA.AECID_Contextual_DoorWindowAssemblyTab":
                        // Syncing the items in the ribbon context tabs with the proper drawing objects.
                        PropertyChanged(this, new PropertyChangedEventArgs("AvailableOpeningEndcapStyleNames"));
                        break;
                    default:
                        break;
                }
            }
        }

        private void docMan_DocumentActivated(object sender, DocumentCollectionEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("AvailableWallEndcapStyleNames"));
                PropertyChanged(this, new PropertyChangedEventArgs("AvailableOpeningEndcapStyleNames"));
                PropertyChanged(this, new PropertyChangedEventArgs("IsWallJustificationLineDisplayed"));
            }
        }


        private void selectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            Selection sel = (Selection)sender;
            // A cleared selection raises nothing, so the combo boxes keep their previous contents.
            if (sel.Count == 0)
            {
                return;
            }
            // The handler is null when nothing is bound; raising it then would throw.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("AvailableWallEndcapStyleNames"));
                PropertyChanged(this, new PropertyChangedEventArgs("AvailableOpeningEndcapStyleNames"));
                PropertyChanged(this, new PropertyChangedEventArgs("IsWallJustificationLineDisplayed"));
            }
        }

        /// <summary>
        /// Accepted values are "WallEndcapStyle", "OpeningEndcapStyle", and "" for both. Any other
        /// value, including null, does nothing. The justification line state is never raised here.
        /// </summary>
        public void updateComboBoxItems( string comboType )
        {
            // fire events for each subscriber
            if (PropertyChanged != null)
            {
                if (comboType == "WallEndcapStyle")
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("AvailableWallEndcapStyleNames"));
                }
                else if (comboType == "OpeningEndcapStyle")
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("AvailableOpeningEndcapStyleNames"));
                }
                else if (comboType == "")
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("AvailableWallEndcapStyleNames"));
                    PropertyChanged(this, new PropertyChangedEventArgs("AvailableOpeningEndcapStyleNames"));
                }
            }
        }

        /// <summary>
        /// The default constructor
        /// </summary>
        public UtilityWrapper()
        {
            // Using a combination of bindings and refreshes to keep the properties of
            // the ribbon item consistent with the current drawing. The ribbon doesn't offer
            // the same clean way to do databinding as for example Winforms.
            RibbonPaletteSet ribpalset = RibbonServices.RibbonPaletteSet;
            ribpalset.ContextualTabDisplayed += new EventHandler<ContextualTabEventArgs>(ribbonPaletteSet_ContextualTabDisplayed);

            Autodesk.AutoCAD.ApplicationServices.DocumentCollection docMan = AcadApplication.DocumentManager;
            docMan.DocumentActivated += new DocumentCollectionEventHandler(docMan_DocumentActivated);

            Autodesk.AutoCAD.Windows.Data.Selection sel = AcadApplication.UIBindings.Collections.Selection;
            // Without a selection collection, refreshes come only from tab display, document
            // activation and updateComboBoxItems.
            if (sel != null)
            {
                sel.CollectionChanged += new NotifyCollectionChangedEventHandler(selectionChanged);
            }
        }
        ~UtilityWrapper()
        {
            RibbonPaletteSet ribpalset = RibbonServices.RibbonPaletteSet;
            // A new delegate for the same method and instance compares equal, so this removes the
            // handler added in the constructor.
            ribpalset.ContextualTabDisplayed -= new EventHandler<ContextualTabEventArgs>(ribbonPaletteSet_ContextualTabDisplayed);
        }
    }
}
