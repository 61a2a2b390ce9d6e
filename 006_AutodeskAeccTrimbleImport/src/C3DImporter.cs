/*
 * Imports a Civil 3D drawing into a Trimble project in two passes over the drawing. Import opens a
 * C3DImportSource, registers per-type translators once per instance, creates a
 * TrimbleImportTarget, and copies the settings into static translator and unit state.
 * importInitialize then counts corridors and brings over the layers, linetypes, dimension styles,
 * text styles and block definitions, and importExecute translates each object whose runtime type
 * has a registered translator. On success the source is committed; on an exception it is aborted
 * and the target undone; the source is closed in either case. Progress calls are forwarded to the
 * nested ImportProgressManager, and log messages go to the static ImportInformation that Import
 * stores.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

using Trimble.Vce.Data;
using Di = Autodesk.AutoCAD.DatabaseServices;
using Trimble.Vce.Data.Interfaces;
using Trimble.Vce.Coordinates.CoordinateSystemDefinition;
using Trimble.Vce.Interfaces.Client;

namespace Autodesk.Aecc.Trimble.Import
{
    /// <summary>
    /// The Guid attribute gives the class a fixed identity instead of one derived from its name.
    /// </summary>
    [ImportAttribute]
    [Guid("76F7F718-3D83-4860-A3E9-F73B1DDF79E5")]
    public class C3DImporter : IImporter, IProgressReporter
    {
        public C3DImporter()
        {
            // Both helpers live as long as the importer, so translators registered during the
            // first Import are reused by later ones on the same instance.
            this.m_TranslatorFactory = new DwgTranslatorFactory();
            this.m_ProgressManager = new ImportProgressManager(this);
        }

        #region IImporter Members

        /// <inheritdoc />
        public string Description
        {
            get { return AeccTBCImportRes.AECC_TBCI_EXTENSION_DESCRIPTION; }
        }

        //To support filter

        public string ImportTypeDescriptionFoundDuringCanImport
        {
            // Returns the same localized text as Description.
            get { return Description; }
        }

        /// <inheritdoc />
        public uint Rank
        {
            get
            {
                return 0;
            }
        }

        /// <inheritdoc />
        public string ResultSummary
        {
            get { return string.Empty; }
        }

        /// <inheritdoc />
        public object Settings
        {
            get
            {
                return this.m_Settings;
            }

            set
            {
                // The cast throws InvalidCastException for any value that is not a
                // DwgImportSettings. A null is accepted here, but Import then fails at its first
                // read of m_Settings, and its catch handles that failure.
                this.m_Settings = (DwgImportSettings)value;
            }
        }

        /// <inheritdoc />
        public IImportedFile Import(string fileName, IProject iProject, ImportInformation importInformation, ICoordinateSystemUI iImportDlgs, out bool needRecomputeProject)
        {
            // This value is false on every path, including failures.
            needRecomputeProject = false;
            try
            {
                // Both fields are cleared so that a failure before they are recreated cannot make
                // catch, finally or the return act on the previous import's objects.
                this.m_ImportSource = null;
                this.m_ImportTarget = null;
                // The field is static, so ReportMessage and ImportInfo see the information from
                // the most recent Import on any instance.
                m_ImportInfo = importInformation;
                m_ImportInfo.AddFile(fileName);
                // HostApp.Initialize runs on every Import in which this flag is false.
                if (!this.m_IsHostAppInitialized)
                {
                    // Initialize the Host Application.
                    HostApp.Initialize();
                }

                // Instatiate import source and open it.
                this.m_ImportSource = new C3DImportSource(fileName);
                // The source reports its progress through this importer's IProgressReporter
                // members.
                this.m_ImportSource.ProgressReporter = this;
                this.m_ImportSource.Open();

                // Used for Import.
                if (this.m_TranslatorFactory.Count == 0)
                {
                    // Registration runs only while the factory is empty, which is the first Import
                    // on this instance.
                    DwgFormatRegistration.RegisterTranslators(this);
                }

                // Initialize and configure the import target.
                this.m_ImportTarget = new TrimbleImportTarget(iProject, this.m_ImportSource.DwgName);
                this.m_ImportTarget.Importer = this;
                // The layer prefix is applied by the target, so it must be set before the first
                // pass creates any layers.
                this.m_ImportTarget.LayerPrefix = this.m_Settings.LayerPrefix;

                // Settings for corridors.
                DwgCorridorObjectTranslator.ImportCorridorFeatureLines = this.m_Settings.ImportCorridorFeatureLines;
                // Both corridor flags, like the count set in importInitialize, are static. They
                // are shared by all corridor translator instances and must be set before
                // importExecute runs.
                DwgCorridorObjectTranslator.ImportCorridorSubAssemblies = this.m_Settings.ImportCorridorSubAssemblies;
                // Initialize a static class that will handle all automatic
                // conversion to/from the drawing file's units.
                UnitsTools.DrawingUnits = this.m_Settings.FileUnit;

                // Settings for Block Definitions.
                DwgBlockDefinitionTranslator.IgnoreDuplicateBlockNames = this.m_Settings.IgnoreDuplicateBlockNames;

                // The order matters. Table records and block definitions are created first, and
                // this pass also fills m_AllCorridorsBaselines and the corridor count that
                // importExecute relies on.
                this.importInitialize(this.m_ImportSource, this.m_ImportTarget);
                this.importExecute(this.m_ImportSource, this.m_ImportTarget);

                // The source is committed only when both passes return. Failures on single objects
                // are caught inside importExecute, so they do not stop the commit.
                this.m_ImportSource.Commit();
            }
            catch (Exception e)
            {
                // If the constructor of C3DImportSource or of the target throws, that field is
                // null, and the catch and finally skip it.
                if (this.m_ImportSource != null)
                {
                    // Aborts the source so that no partial changes are committed.
                    this.m_ImportSource.Abort();
                }
                if (this.m_ImportTarget != null)
                {
                    // Rolls back whatever the target had already created before the failure.
                    this.m_ImportTarget.Undo();
                }
                // The exception is only written to debug output and is not rethrown, so the caller
                // sees a normal return.
                System.Diagnostics.Debug.WriteLine(e);
            }
            finally
            {
                // Closing the import also involves closing the imported and updated
                // database.
                if (this.m_ImportSource != null)
                {
                    // Runs after either Commit or Abort, and is skipped only when the source was
                    // never constructed.
                    this.m_ImportSource.Close();
                }
            }
            // Returns null only when the target was never constructed. After a later failure, the
            // ImportedFile of the undone target is still returned.
            return this.m_ImportTarget != null ? this.m_ImportTarget.ImportedFile : null;
        }

        #endregion

        #region IProgressReporter Members

        /// <inheritdoc />
        public event ProgressEventHandler Progress;

        /// <summary>
        /// Raise the Progress event.
        /// </summary>
        /// <param name="args">The progress event arguments.</param>
        protected virtual void OnProgressEvent(ProgressEventArgs args)
        {
            // With no subscribers, the update is dropped.
            if (this.Progress != null)
            {
                this.Progress(this, args);
            }
        }

        /// <summary>
        /// Internal Progress event for forwarding progress events from the progress manager up to OnProgressEvent.
        /// </summary>
        /// <param name="args">The progress event arguments.</param>
        internal void ReportProgress(ProgressEventArgs args)
        {
            // ImportProgressManager raises every progress update through this method.
            this.OnProgressEvent(args);
        }

        /// <inheritdoc />
        public void InitializeProgress()
        {
            // This member and the next progress members only forward to m_ProgressManager. The
            // passes, the source and the translators call them on the importer.
            this.m_ProgressManager.InitializeProgress();
        }

        /// <inheritdoc />
        public void IncreaseImportWork(ulong qty)
        {
            this.m_ProgressManager.IncreaseImportWork(qty);
        }

        /// <inheritdoc />
        public void Tick()
        {
            this.m_ProgressManager.Tick();
        }

        /// <inheritdoc />
        public void Tick(string message)
        {
            this.m_ProgressManager.Tick(message);
        }

        /// <inheritdoc />
        public void ReportProgressMessage(string message)
        {
            this.m_ProgressManager.ReportProgressMessage(message);
        }

        /// <inheritdoc />
        public void CompleteProgress()
        {
            this.m_ProgressManager.CompleteProgress();
        }

        #endregion

        #region IImporter Members


        /// <inheritdoc />
        public void ReportMessage(LogMessage.ReportMessageType type, string message, uint serialnumber)
        {
            // Relies on the static m_ImportInfo set by Import. A call made before any Import
            // dereferences null.
            m_ImportInfo.AddMessage(type, message, serialnumber);
        }

        #endregion

        #region ITranslatorRegistration Members

        /// <summary>
        /// Entries are keyed by the exact Type object. DwgFormatRegistration fills this mapping.
        /// </summary>
        public void RegisterTranslator(Type objType, IDwgObjectTranslator translator)
        {
            this.m_TranslatorFactory.RegisterTranslator(objType, translator);
        }

        public void UnregisterTranslator(Type objType)
        {
            this.m_TranslatorFactory.UnregisterTranslator(objType);
        }

        public bool IsTranslatorRegistered(Type objType)
        {
            return this.m_TranslatorFactory.Contains(objType);
        }
        public IDwgObjectTranslator GetTranslator(Type objType)
        {
            IDwgObjectTranslator translator = this.m_TranslatorFactory.GetTranslator(objType);
            // Importer is set on every lookup, so the translator reports messages and progress
            // back to this importer. importExecute calls this method only after
            // IsTranslatorRegistered succeeds.
            translator.Importer = this;
            return translator;
        }

        #endregion

        #region Helper Methods

        private void importInitialize(IImportSource source, IImportTarget target)
        {
            // Resets the counters and percentage to zero and sends a 0% update.
            this.InitializeProgress();

            // Arbitrary number of progress steps used for initialization.
            ulong initializationSteps = 6;
            // Six steps give one tick after the corridor count and one after each of the five
            // table passes. Each tick adds 100/6 ≈ 16.67%, so six ticks reach about 100%.
            this.IncreaseImportWork(initializationSteps);

            this.ReportProgressMessage(AeccTBCImportRes.AECC_TBCI_PROGRESS_COUNTING_CORRIDORS);
            // Keep a count of all the corridors (later used to time the progress bar), and
            // the total number of baselines in all corridors combined (used to count down and
            // be RFI meaningful).
            int corridorCount = 0;
            // The field is reset here because it persists between imports on the same instance.
            m_AllCorridorsBaselines = 0;

            foreach (Di.DBObject obj in source.Objects)
            {
                // The is test also matches types derived from Corridor.
                if (obj is Autodesk.Civil.Roadway.DatabaseServices.Corridor)
                {
                    Autodesk.Civil.Roadway.DatabaseServices.Corridor c = obj as Autodesk.Civil.Roadway.DatabaseServices.Corridor;
                    // For example, two corridors with 3 and 4 baselines give a total of 7 and a
                    // corridorCount of 2.
                    this.m_AllCorridorsBaselines += (ulong)c.Baselines.Count;
                    corridorCount++;
                }
            }

            // Publishes the count to the corridor translator before the second pass.
            DwgCorridorObjectTranslator.Count = corridorCount;

            this.Tick();

            this.ReportProgressMessage(AeccTBCImportRes.AECC_TBCI_PROGRESS_IMPORTING_LAYERS);
            // Pass 1, importing/mapping table Objects.
            // Layers
            foreach (Di.DBObject obj in source.Layers)
            {
                // This is a hard cast. Any other record type throws here, and the exception aborts
                // the whole import through Import's catch.
                Di.LayerTableRecord l = (Di.LayerTableRecord)obj;
                // Only the layer name and its color index reach the target.
                target.CreateLayer(l.Name, l.Color.ColorIndex);
            }
            this.Tick();

            // Linetypes
            this.ReportProgressMessage(AeccTBCImportRes.AECC_TBCI_PROGRESS_IMPORTING_LINETYPES);
            foreach (Di.DBObject obj in source.Linetypes)
            {
                Di.LinetypeTableRecord l = (Di.LinetypeTableRecord)obj;
                target.CreateLinetype(l);
            }
            this.Tick();

            // DimensionStyles
            this.ReportProgressMessage(AeccTBCImportRes.AECC_TBCI_PROGRESS_IMPORTING_DIMENSION_STYLES);
            foreach (Di.DBObject obj in source.DimensionStyles)
            {
                Di.DimStyleTableRecord d = (Di.DimStyleTableRecord)obj;
                target.CreateDimensionStyle(d);
            }
            this.Tick();

            // TextStyles
            this.ReportProgressMessage(AeccTBCImportRes.AECC_TBCI_PROGRESS_IMPORTING_TEXT_STYLES);
            foreach (Di.DBObject obj in source.TextStyles)
            {
                Di.TextStyleTableRecord t = (Di.TextStyleTableRecord)obj;
                // Only the style name is passed to the target.
                target.CreateTextStyle(t.Name);
            }
            this.Tick();

            // BlockDefinitions
            this.ReportProgressMessage(AeccTBCImportRes.AECC_TBCI_PROGRESS_IMPORTING_BLOCK_DEFINITIONS);
            // This translator is created directly rather than taken from the factory, so its
            // Importer must be set by hand.
            DwgBlockDefinitionTranslator blockTranslator = new DwgBlockDefinitionTranslator();
            blockTranslator.Importer = this;

            foreach (Di.BlockTableRecord obj in source.BlockDefinitions)
            {
                blockTranslator.Translate(obj, source, target);
            }
            this.Tick();

            // Forces 100% whatever the tick total was.
            this.CompleteProgress();
        }

        private void importExecute(IImportSource source, IImportTarget target)
        {
            // Starts a new progress run, with all counts back at zero.
            this.InitializeProgress();
            this.IncreaseImportWork(source.ObjectCount);
            // The work is the object count plus the baseline count. For 200 objects and 10
            // baselines, 210 units are scheduled, and each tick adds 100/210 ≈ 0.48%.
            this.IncreaseImportWork(this.m_AllCorridorsBaselines);
            this.ReportProgressMessage(AeccTBCImportRes.AECC_TBCI_PROGRESS_IMPORTING_OBJECTS);

            // Ok, pass 2: Import Data.
            // Translate all not previoously translated objects (which are equiped with
            // a handled in the dwg file)
            Type objectType;
            IDwgObjectTranslator translator;
            foreach (Di.DBObject obj in source.Objects)
            {
                // Translators are looked up by the exact runtime type of the object.
                objectType = obj.GetType();
                if (this.IsTranslatorRegistered(objectType))
                {
                    translator = this.GetTranslator(objectType);

                    try
                    {
                        // The serial number that Translate returns is discarded.
                        translator.Translate(obj, source, target);
                        // Only successful translations tick. Failed objects and objects with no
                        // translator do not, so the bar can stay below 100% until CompleteProgress
                        // sets it to 100%.
                        this.Tick();
                    }
                    catch
                    {
                        // Logs an error with the object's type and handle and serial number 0,
                        // then continues with the next object.
                        this.ReportMessage(LogMessage.ReportMessageType.Error, string.Format(AeccTBCImportRes.AECC_TBCI_IMPORT_ENTITY_FAILED, obj.GetType(), obj.Handle.ToString()), 0);
                    }
                }
            }
            this.CompleteProgress();
        }

        #endregion

        #region IImporter Members

        // Knows about all import pipelines.
        private DwgTranslatorFactory m_TranslatorFactory;

        // Checks if the HostApp is initialized. 
        private bool m_IsHostAppInitialized;

        // Holds the import settings.
        private DwgImportSettings m_Settings = new DwgImportSettings();

        // Actual Import.
        private C3DImportSource m_ImportSource;
        /// <summary>
        /// Created fresh on each Import and kept afterwards, so its ImportedFile can be returned.
        /// </summary>
        private TrimbleImportTarget m_ImportTarget;

        // Keeps track of the import progress.
        private ImportProgressManager m_ProgressManager;

        // Import notification for TBC.
        private static ImportInformation m_ImportInfo;

        /// <summary>
        /// Static accessor to the information object of the most recent Import.
        /// </summary>
        public static ImportInformation ImportInfo
        {
            get { return m_ImportInfo; }
        }


        #endregion

        /// <summary>
        /// Turns work units into a percentage. Each IncreaseImportWork call spreads the remaining
        /// percentage evenly over the remaining work, and each Tick adds one share. A single
        /// ProgressEventArgs instance is reused for every report.
        /// </summary>
        private class ImportProgressManager : IProgressReporter
        {
            public ImportProgressManager(C3DImporter parent)
            {
                this.m_Parent = parent;
            }

            #region IProgressReporter Members

            public void InitializeProgress()
            {
                this.m_CompletedWork = 0;
                this.m_TotalScheduledWork = 0;
                this.m_TickSize = 0;
                this.m_CompletedPercentage = 0f;

                // This is the only place the args object is created, so InitializeProgress must
                // run before Tick, ReportProgressMessage or CompleteProgress.
                this.m_ProgressArgs = new ProgressEventArgs();

                this.m_ProgressArgs.LoopIndex = 0;
                this.m_ProgressArgs.NumberOfLoops = 1;
                this.m_ProgressArgs.ProgressDescription = string.Empty;
                this.m_ProgressArgs.ProgressPercentage = 0;

                this.m_Parent.ReportProgress(this.m_ProgressArgs);
            }

            public void IncreaseImportWork(ulong qty)
            {
                this.m_TotalScheduledWork += qty;

                ulong workLeft = this.m_TotalScheduledWork - this.m_CompletedWork;
                float percentageLeft = ImportProgressManager.mk_AllDonePercentage - this.m_CompletedPercentage;

                // Example: after 3 of 6 ticks (50%), adding 4 units leaves 7 units and 50%, so
                // each tick becomes ≈ 7.14%. Completed work keeps its percentage and only the rest
                // is rescaled. When no work is left, this float division gives infinity (or NaN)
                // and does not throw.
                this.m_TickSize = percentageLeft / (float)workLeft;
            }

            public void Tick()
            {
                this.m_CompletedWork++;
                this.m_CompletedPercentage += this.m_TickSize;

                // The cast truncates, so 16.67 is reported as 16.
                this.m_ProgressArgs.ProgressPercentage = (int)this.m_CompletedPercentage;
                this.m_Parent.ReportProgress(this.m_ProgressArgs);
            }

            public void Tick(string message)
            {
                this.ReportProgressMessage(message);
                this.Tick();
            }

            public void ReportProgressMessage(string message)
            {
                this.m_ProgressArgs.ProgressDescription = message;
                this.m_Parent.ReportProgress(this.m_ProgressArgs);
            }

            public void CompleteProgress()
            {
                // Sets 100 whatever the ticks have added up to.
                this.m_ProgressArgs.ProgressPercentage = (int)mk_AllDonePercentage;
                this.m_Parent.ReportProgress(this.m_ProgressArgs);
            }

            #endregion
            /// <summary>
            /// The percentage that a finished run reports.
            /// </summary>
            private const float mk_AllDonePercentage = 100f;

            private C3DImporter m_Parent;

            private ProgressEventArgs m_ProgressArgs;

            private ulong m_CompletedWork;
            private ulong m_TotalScheduledWork;
            private float m_TickSize;

            private float m_CompletedPercentage;
        }

        /// <summary>
        /// Sum of Baselines.Count over all corridors. importInitialize sets it and importExecute
        /// adds it to the scheduled work.
        /// </summary>
        ulong m_AllCorridorsBaselines;
    }
}
