/*
 * Reads a DWG file into a side database and hands an importer its model-space entities, symbol
 * table records and block definitions as lazily enumerated sequences. Open must come first: it
 * saves the current working database, reads the drawing, makes it the working database, starts the
 * one transaction that every enumeration reads through, and counts the model-space entries.
 * Callers then enumerate, call Commit or Abort, and finally Close. Close disposes the transaction
 * before the database and restores the previous working database.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.Aecc.Trimble.Import
{
    public class C3DImportSource : IImportSource
    {
        /// <summary>
        /// Path given to the constructor; it is not checked until Open reads it.
        /// </summary>
        private String m_DwgFileName;
        private Database m_Db;
        /// <summary>
        /// Set in Open and used by every enumeration and by Commit and Abort; null before Open and
        /// after Close.
        /// </summary>
        private Transaction m_Transaction;
        /// <summary>
        /// Set by buildRelGraph during Open; zero until then.
        /// </summary>
        private ulong m_ObjectCount;
        /// <summary>
        /// Working database that was current before Open; Close puts it back.
        /// </summary>
        private Database m_PrevWorkingDb;

        public C3DImportSource(String fileName)
        {
            m_DwgFileName = fileName;
        }

        public String DwgName
        {
            get
            {
                return m_DwgFileName;
            }
        }

        /// <summary>
        /// Must be set before Open, which calls it without a null check.
        /// </summary>
        public IProgressReporter ProgressReporter
        {
            get;
            set;
        }

        public ulong ObjectCount
        {
            get
            {
                return m_ObjectCount;
            }
        }

        /// <summary>
        /// These properties each return a new deferred sequence. Nothing is read until the sequence
        /// is enumerated, and enumerating needs the transaction started in Open.
        /// </summary>
        public IEnumerable<DBObject> Objects
        {
            get
            {
                return nextObject();
            }
        }

        public IEnumerable<DBObject> Layers
        {
            get
            {
                return nextLayer();
            }
        }

        public IEnumerable<DBObject> Linetypes
        {
            get
            {
                return nextLinetype();
            }
        }

        public IEnumerable<DBObject> DimensionStyles
        {
            get
            {
                return nextDimensionstyle();
            }
        }

        public IEnumerable<DBObject> TextStyles
        {
            get
            {
                return nextTextstyle();
            }
        }
        public IEnumerable<BlockTableRecord> BlockDefinitions
        {
            get
            {
                return nextBlockDefinition();
            }
        }

        public Transaction ActiveTransaction
        {
            get
            {
                return m_Transaction;
            }
        }

        public void Open()
        {
            m_PrevWorkingDb = HostApplicationServices.WorkingDatabase;
            //read drawing
            m_Db = new Database(false, true);
            // The database was built empty and without a document, so ReadDwgFile fills it.
            // FileShare.Read still lets other processes read the file.
            m_Db.ReadDwgFile(m_DwgFileName, FileShare.Read, true, null);
            // Made the working database so that code run during import resolves against this
            // drawing; Close restores the previous working database.
            HostApplicationServices.WorkingDatabase = m_Db;


            TransactionManager tm = m_Db.TransactionManager;
            m_Transaction = tm.StartTransaction();

            // build relationship graph
            ProgressReporter.InitializeProgress();
            ProgressReporter.ReportProgressMessage(AeccTBCImportRes.AECC_TBCI_PROGRESS_BUILDING_RELGRAPH);
            buildRelGraph();
        }

        public void Close()
        {
            // Disposing the transaction comes before disposing the database it belongs to. There is
            // none when Open threw before starting it.
            if (m_Transaction != null)
            {
                m_Transaction.Dispose();
                m_Transaction = null;
            }

            HostApplicationServices.WorkingDatabase = m_PrevWorkingDb;
            m_PrevWorkingDb = null;
            // m_Db is dereferenced without a check, so Close belongs only after Open has created
            // the database.
            m_Db.Dispose();
            m_Db = null;
        }

        public void Commit()
        {
            // Unlike Abort there is no null check here, so Commit needs a prior Open.
            m_Transaction.Commit();
        }
        public void Abort()
        {
            if (m_Transaction != null)
            {
                m_Transaction.Abort();
            }
        }

		private BlockTableRecord retrieveBlockTableRecord()
		{
			// Both lookups pass false for openErased, so an erased block table or model space is
			// not opened.
			BlockTable bt = (BlockTable)m_Transaction.GetObject(m_Db.BlockTableId, OpenMode.ForRead, false);
			BlockTableRecord btr = (BlockTableRecord)m_Transaction.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead, false);

			return btr;
		}

        private void buildRelGraph()
        {
			// Walking the record only enumerates ObjectIds and opens no entity, so this is just a
			// count; for example, three entities in model space give m_ObjectCount 3.
			BlockTableRecord btr = retrieveBlockTableRecord();

            ulong objectCount = 0;
            foreach (ObjectId objectId in btr)
            {
                ++objectCount;
            }

            m_ObjectCount = objectCount;
        }

        private IEnumerable<DBObject> nextObject()
        {
			BlockTableRecord btr = retrieveBlockTableRecord();
            foreach(ObjectId objectId in btr)
            {
                // The using disposes the yielded object when the consumer advances or stops
                // enumerating, so callers must not keep it past one iteration step.
                using (DBObject dbObj = m_Transaction.GetObject(objectId, OpenMode.ForRead))
                {
                    yield return dbObj;
                }
            }
        }
        private IEnumerable<DBObject> nextLayer()
        {
            // Layer, dimension style, text style and linetype enumerations follow the same pattern
            // as model space. Each one opens its table for read and yields each record, and
            // disposes that record on the next step.
            LayerTable lt = (LayerTable)m_Transaction.GetObject(m_Db.LayerTableId, OpenMode.ForRead, false);
            foreach (ObjectId objectId in lt)
            {
                using (DBObject dbObj = m_Transaction.GetObject(objectId, OpenMode.ForRead))
                {
                    yield return dbObj;
                }
            }
        }
        private IEnumerable<DBObject> nextDimensionstyle()
        {
            DimStyleTable t = (DimStyleTable)m_Transaction.GetObject(m_Db.DimStyleTableId, OpenMode.ForRead, false);
            foreach (ObjectId objectId in t)
            {
                using (DBObject dbObj = m_Transaction.GetObject(objectId, OpenMode.ForRead))
                {
                    yield return dbObj;
                }
            }
        }
        private IEnumerable<DBObject> nextTextstyle()
        {
            TextStyleTable t = (TextStyleTable)m_Transaction.GetObject(m_Db.TextStyleTableId, OpenMode.ForRead, false);
            foreach (ObjectId objectId in t)
            {
                using (DBObject dbObj = m_Transaction.GetObject(objectId, OpenMode.ForRead))
                {
                    yield return dbObj;
                }
            }
        }
        private IEnumerable<DBObject> nextLinetype()
        {
            LinetypeTable t = (LinetypeTable)m_Transaction.GetObject(m_Db.LinetypeTableId, OpenMode.ForRead, false);
            foreach (ObjectId objectId in t)
            {
                using (DBObject dbObj = m_Transaction.GetObject(objectId, OpenMode.ForRead))
                {
                    yield return dbObj;
                }
            }
        }
        private IEnumerable<BlockTableRecord> nextBlockDefinition()
        {
			BlockTable bt = (BlockTable)m_Transaction.GetObject(m_Db.BlockTableId, OpenMode.ForRead, false);
			// The whole block table is walked, so model space and paper space layout records come
			// out alongside ordinary block definitions.
			foreach (ObjectId objectId in bt)
			{
				// The as cast gives null for a record that is not a BlockTableRecord; using
				// accepts null, so such an entry would be yielded as null.
				using(BlockTableRecord btr = m_Transaction.GetObject(objectId, OpenMode.ForRead) as BlockTableRecord)
				{
					yield return btr;
				}
			}
        }
    }
}
