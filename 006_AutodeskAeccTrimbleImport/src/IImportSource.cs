using System.Collections;
using System.Collections.Generic;

using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aecc.Trimble.Import
{
    /// <summary>
    /// Represents an object that the framework returns to the entity translators to allow reading database objects.
    /// </summary>
    /// <remarks>
    /// The framework calls the Open method of this object prior to requesting an entity translator to
    /// import a database object, and calls Close once the last object has been translated. In addition,
    /// the origin of the read database objects is uninteresting to the entity translator making change
    /// tracking and session file management irrelevant.
    /// </remarks>
    public interface IImportSource
    {
        /// <summary>
        /// Name of the drawing being read.
        /// </summary>
        string DwgName
        {
            get;
        }



        /// <summary>
        /// Gets the active AutoCAD database transaction.
        /// </summary>
        Transaction ActiveTransaction
        {
            get;
        }

        /// <summary>
        /// Gets or sets an object that can be used to update the progress bar.
        /// </summary>
        IProgressReporter ProgressReporter { get; set; }

        /// <summary>
        /// Gets the number of objects to be imported.
        /// </summary>
        /// <remarks>
        /// This member should either return an estimate of the best guess of the amount of data to be imported.
        /// </remarks>
        ulong ObjectCount { get; }

        /// <summary>
        /// Enumerations over the drawing's model objects and symbol tables that the framework hands
        /// to the translators.
        /// </summary>
        IEnumerable<DBObject> Objects { get; }
        IEnumerable<DBObject> Layers { get; }
        IEnumerable<DBObject> Linetypes { get; }

        IEnumerable<DBObject> DimensionStyles { get; }
        IEnumerable<DBObject> TextStyles { get; }

        IEnumerable<BlockTableRecord> BlockDefinitions { get; }

        /// <summary>
        /// Open is called before any object is translated and Close after the last one. Commit and
        /// Abort end the source's transaction.
        /// </summary>
        void Open();
        void Close();
        void Commit();
        void Abort();
    }
}
