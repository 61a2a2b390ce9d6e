using Trimble.Vce.Core.Components;
using Trimble.Vce.Data.Interfaces;
using Trimble.Vce.Interfaces.Client;

namespace Autodesk.Aecc.Trimble.Import
{
    /// <summary>
    /// A helper class to help an entity translator create and update objects in the target.
    /// </summary>
    public interface IImportTarget
    {
        /// <summary>
        /// Gets the current open SNAP-3D Project into which the database objects are imported.
        /// </summary>
        global::Trimble.Vce.Interfaces.Client.IProject Project
        {
            // The project that receives the imported entities. Translators fetch member
            // containers, such as layers, from it.
            get;
        }

        /// <summary>
        /// Gets the current session file object into which the database objects are imported.
        /// </summary>
        IImportedFile ImportedFile
        {
            // The imported file record. Entities created outside CreateEntity are added to its
            // RelatedObjects so they are associated with this import.
            get;
        }

        /// <summary>
        /// The importer that drives this target.
        /// </summary>
        IImporter Importer { get; set; }

        /// <summary>
        /// Gets the Name of the file being imported.
        /// </summary>
        string FileName
        {
            get;
        }

        /// <summary>
        /// Tells the importer to discard the current operation.
        /// </summary>
        void Undo();

        /// <summary>
        /// Gets and sets the entity container to which to add new entities. The target calls Save() on the value assigned to this property.
        /// </summary>
        global::Trimble.Vce.Interfaces.SnapIn.IMemberManagement Container
        {
            // Entities created through CreateEntity are added to this container.
            get;
            set;
        }

        /// <summary>
        /// Adds a database object.
        /// </summary>
        /// <param name="data">Data for the entity to add.</param>
        /// <returns>serial number</returns>
        global::Trimble.Vce.Interfaces.SnapIn.ISnapIn CreateEntity(global::Trimble.Vce.ForeignCad.EntityBase.ImportTransactionData data);

        /// <summary>
        /// Creates a point
        /// </summary>
        void AddPoint(global::Trimble.Vce.Geometry.Point3D pt, string name);

        /// <summary>
        /// Creates a layer in the layer table
        /// </summary>
        void CreateLayer(string name, int colorIndex);

        /// <summary>
        /// Creates a line type in the target's table
        /// </summary>
        void CreateLinetype(object ltObj);

        /// <summary>
        /// Creates a text style in the target's table
        /// </summary>
        void CreateTextStyle(string name);

        /// <summary>
        /// Creates a dimension style in the target's table
        /// </summary>
        void CreateDimensionStyle(object dsObj);

        /// <summary>
        /// Gets the index for the given name in the target's layer table
        /// </summary>
        uint GetLayerIndex(string name);

        /// <summary>
        /// Gets the index for the given name in the target's text style table
        /// </summary>
        uint GetTextStyleIndex(string name);

        /// <summary>
        /// Gets the index for the given name in the target's line type table
        /// </summary>
        uint GetLinetypeIndex(string name);

        /// <summary>
        /// Creates a "/Block/" view in this map file.
        /// </summary>
        void AddBlockView(string name, BlockView view);

        /// <summary>
        /// Gets the serial number of a block view with the specified name. If no view with the given name
        /// exists, 0 is returned.
        /// </summary>
        uint GetBlockViewSerial(string name);
    }
}
