using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.WebServices.CloudRender
{
    /// <summary>
    /// Provides extensions to retrieve information on the Document.
    /// </summary>
    public static class DocumentInfoExtensions
    {
        /// <summary>
        /// Gets the list of existing view names
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <returns>A list of existing view names</returns>
        public static IList<string> GetViewNames(this Document doc)
        {
            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }

            // Names come back in the order the view table enumerates them; an empty table gives an
            // empty list, never null.
            List<string> viewNameList = new List<string>();
            Database db = doc.Database;
            TransactionManager tm = db.TransactionManager;

            // The transaction is never committed; it only scopes the read-only opens, so disposing
            // it aborts nothing that matters.
            using (tm.StartTransaction())
            {
                using (ViewTable viewTable = tm.GetObject(db.ViewTableId, OpenMode.ForRead, false) as ViewTable)
                {
                    foreach (ObjectId viewId in viewTable)
                    {
                        // Every record in the view table is a ViewTableRecord, so the cast is not
                        // checked for null.
                        ViewTableRecord viewRec = tm.GetObject(viewId, OpenMode.ForRead) as ViewTableRecord;
                        viewNameList.Add(viewRec.Name);
                    }
                }
            }

            return viewNameList;
        }

        /// <summary>
        /// Checks for the existence of the specified viewport
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <param name="viewportName">The viewport name.</param>
        /// <returns><c>true</c> if the viewport exists</returns>
        public static bool HasViewport(this Document doc, string viewportName)
        {
            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }

            Database db = doc.Database;
            TransactionManager tm = db.TransactionManager;

            using (tm.StartTransaction())
            {
                using (ViewportTable viewportTable = tm.GetObject(db.ViewportTableId, OpenMode.ForRead, false) as ViewportTable)
                {
                    foreach (ObjectId viewId in viewportTable)
                    {
                        ViewportTableRecord viewportRec = tm.GetObject(viewId, OpenMode.ForRead, false) as ViewportTableRecord;

                        // Ordinal, case-sensitive comparison; a null viewportName never matches a
                        // named record, so it returns false.
                        if (viewportRec.Name == viewportName)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Checks if the document has 3D objects in the model space.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <returns><c>true</c> if the document has 3D objects</returns>
        public static bool Has3DObject(this Document doc)
        {
            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }

            Database db = doc.Database;
            TransactionManager tm = db.TransactionManager;

            using (tm.StartTransaction())
            {
                using (BlockTable blockTable = tm.GetObject(db.BlockTableId, OpenMode.ForRead, false) as BlockTable)
                {
                    // Only model space is searched; paper space layouts are not considered. The
                    // set is shared by the whole recursion so each block definition is visited at
                    // most once.
                    return Has3DObject(tm, blockTable[BlockTableRecord.ModelSpace], new HashSet<ObjectId>());
                }
            }
        }

        /// <summary>
        /// Depth-first search of a block definition and every block it references. Returns true at
        /// the first entity that is non-planar or custom. Nested blocks are gathered first and
        /// searched only after this record is closed, so one record is open at a time.
        /// </summary>
        private static bool Has3DObject(TransactionManager tm, ObjectId blockId, HashSet<ObjectId> traversedBlocks)
        {
            HashSet<ObjectId> nestedBlocks = null;

            using (BlockTableRecord record = tm.GetObject(blockId, OpenMode.ForRead, false) as BlockTableRecord)
            {
                foreach (ObjectId objectId in record)
                {
                    // Block table records hold only entities, so the cast is not checked for null.
                    Entity entity = tm.GetObject(objectId, OpenMode.ForRead) as Entity;

                    // Whether it is non-planar
                    if (!entity.IsPlanar)
                    {
                        return true; 
                    }

                    // Whether it's a ProxyEntity
                    if (DBObject.IsCustomObject(objectId))
                    {
                        return true; 
                    }

                    BlockReference blockRef = entity as BlockReference;
                    if (blockRef != null)
                    {
                        // Avoid infinite loop (when two block definitions reference each other)
                        if (nestedBlocks == null)
                        {
                            nestedBlocks = new HashSet<ObjectId>();
                        }

                        ObjectId nestedBlockId = ObjectId.Null;

                        // For dynamic block, we should use its dynamic block table record,
                        // otherwise the case that adding grip points dynamically completely
                        // changes block definition is not handled properly
                        if (blockRef.IsDynamicBlock)
                        {
                            ObjectId dynamicTableRecordId = blockRef.DynamicBlockTableRecord;
                            if (!dynamicTableRecordId.IsNull)
                            {
                                nestedBlockId = blockRef.DynamicBlockTableRecord;
                            }
                        }

                        // For other case, use the Block Definition
                        if (nestedBlockId.IsNull && !blockRef.BlockTableRecord.IsNull)
                        {
                            nestedBlockId = blockRef.BlockTableRecord;
                        }

                        if (!nestedBlockId.IsNull)
                        {
                            nestedBlocks.Add(nestedBlockId);
                        }
                    }
                }
            }

            // Marked visited before recursing. If two blocks reference each other, the second one
            // then sees the first as done, which stops the cycle.
            traversedBlocks.Add(blockId);

            if (nestedBlocks != null)
            {
                foreach (ObjectId nestedBlockId in nestedBlocks)
                {
                    // Already visited definitions are skipped; a definition that was searched and
                    // gave false is not searched again.
                    if (!traversedBlocks.Contains(nestedBlockId) && Has3DObject(tm, nestedBlockId, traversedBlocks))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
