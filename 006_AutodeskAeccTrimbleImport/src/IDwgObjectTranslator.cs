using Autodesk.AutoCAD.DatabaseServices;

using Autodesk.Aecc.Trimble.Import;

namespace Autodesk.Aecc.Trimble.Import
{
    /// <summary>
    /// Represents an entity import capable of translating and AutoCAD database object
    /// into a specific format.
    /// </summary>
    public interface IDwgObjectTranslator
    {
        /// <summary>
        /// The method used to translate an AutoCAD database object into a specific format.
        /// </summary>
        /// <param name="obj">The AutoCAD database object to translate.</param>
        /// <param name="source">An object used to retrieve information about the database being imported.</param>
        /// <param name="target">An object used to provide import information about the target format.</param>
        /// <returns>The integer identifier of the entity newly translated.</returns>
        uint Translate(DBObject obj, IImportSource source, IImportTarget target);

        /// <summary>
        /// Provides a reference to the importer .
        /// </summary>
        /// <value>The C3D importer.</value>
        C3DImporter Importer { get; set; }
    }
}
