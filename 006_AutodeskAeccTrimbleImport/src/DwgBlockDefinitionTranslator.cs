using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Trimble.Vce.Core.Components;
using Trimble.Vce.Interfaces.Client;
using Trimble.Vce.Geometry;

namespace Autodesk.Aecc.Trimble.Import
{
    /// <summary>
    /// AutoCAD object to VCE object count definition
    /// </summary>
    public class DwgBlockDefinitionTranslator : ADwgCommonObjectTranslator
    {
        #region Static Members
        /// <summary>
        /// Defaults to false, so blocks with the same name get a new suffixed name instead of being
        /// merged.
        /// </summary>
        private static bool m_IgnoreDuplicateBlockNames;
        #endregion

        #region Public members and functions
        /// <summary>
        /// Translate a detected DBObject to a VCE object and add it to the project.
        /// </summary>
        /// <param name="obj">The AutoCAD DBObject to add to the project</param>
        /// <param name="source">Parsing state during import actions</param>
        /// <param name="target">Items added to the import process</param>
        /// <returns>
        /// Serial number of the created entity; 0 if none was created
        /// </returns>
        public override uint Translate(DBObject obj, IImportSource source, IImportTarget target)
        {
            // Get the source blocktable record
            BlockTableRecord btr = obj as BlockTableRecord;
            // Get the target project blockcollection
            BlockCollection blocks = target.Project.GetMemberContainer(
                MandatoryContainers.Blocks) as BlockCollection;

            // Check for AutoCad "Model" block
            if (btr.Name == "*Model_Space")
            {
                // Model space is the drawing's top-level container, not a reusable block, so no
                // block is created and 0 is returned.
                return 0;
            }

            // Create BlockView object
            string blockName = btr.Name;
            // The view is added before the name check so that its serial number can be used in the
            // suffix for a renamed duplicate.
            BlockView block = (BlockView)blocks.Add(typeof(BlockView).GUID);

            //Existing Block, check to allow duplicates
            if (blocks.Contains(btr.Name))
            {
                if (m_IgnoreDuplicateBlockNames)
                {
                    // When duplicates are merged, the serial of the block already in the
                    // collection is returned and this definition's contents are not translated.
                    return blocks[btr.Name].SerialNumber;
                }
                else
                {
                    //New, change the name
                    blockName = btr.Name + '[' + block.SerialNumber + ']';
                }
            }

            block.Name = blockName;

            // Get and set the origin
            Point3d origin = UnitsTools.ToNormalizedUnit(btr.Origin);
            block.Origin = new Point3D(origin.X, origin.Y, origin.Z);

            // The block is registered under the source name even when it was renamed, so
            // references by the source name still resolve.
            target.AddBlockView(btr.Name, block);

            // While this is set, entities translated in the loop below are placed inside this
            // block instead of the project.
            target.Container = block;
            // The target container is the BlockView

            // Translate the objects in the block table record block
            foreach (ObjectId objectId in btr)
            {
                DBObject dbo = source.ActiveTransaction.GetObject(
                    objectId, OpenMode.ForRead);
                Type dboType = dbo.GetType();

                // Entity types with no registered translator are skipped without any error.
                if (Importer.IsTranslatorRegistered(dboType))
                {
                    IDwgObjectTranslator translator = Importer.GetTranslator(dboType);
                    translator.Translate(dbo, source, target);
                }

                // Each object is disposed after translation so that open objects do not pile up
                // during large blocks.
                dbo.Dispose();
            }

            // Inform Importer that subsequent entities will be added to project
            target.Container = null;
            // The target is back to the main object container

            return block.SerialNumber;
        }
        /// <summary>
        /// Gets or sets the option to merge block definitions that 
        /// have the same block name
        /// </summary>
        /// <remarks>
        /// By default all block definitions are unique (i.e. not 
        /// ignoring ones with the same name).  Set to <b>true</b> to ignore 
        /// duplicate block names
        /// </remarks>
        public static bool IgnoreDuplicateBlockNames
        {
            get { return m_IgnoreDuplicateBlockNames; }
            set { m_IgnoreDuplicateBlockNames = value; }
        }
        #endregion
    }
}
