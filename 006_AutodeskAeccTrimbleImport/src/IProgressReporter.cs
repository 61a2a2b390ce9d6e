using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aecc.Trimble.Import
{
    /// <summary>
    /// Provides an abstract relationship between the importer and its progress reporter.
    /// </summary>
    /// <remarks>
    /// Implementors of this interface exist in both the importer DLL and the Civil 3D PlugIn. The information
    /// in this interface is intended for consumption by the ProgressDialog class. For simplicity's sake,
    /// I've broken down the general importer's progress reporting mechanism in a generic way.
    /// </remarks>
    public interface IProgressReporter
    {
        /// <summary>
        /// A method used to initialize or reset the progress bar and status string.
        /// </summary>
        void InitializeProgress();

        /// <summary>
        /// A method used to increase the extent of the progress bar.
        /// </summary>
        void IncreaseImportWork(ulong qty);

        /// <summary>
        /// A method used to update the progress bar display.
        /// </summary>
        void Tick();

        /// <summary>
        /// A method used to update the progress bar display.
        /// </summary>
        void Tick(string message);

        /// <summary>
        /// A method used to update the progress string.
        /// </summary>
        void ReportProgressMessage(string message);

        /// <summary>
        /// A method used to close and cleanup the progress bar.
        /// </summary>
        void CompleteProgress();
    }
}
