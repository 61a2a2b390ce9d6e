// Stand-in for the CAD host's drawing database (Autodesk.AutoCAD.DatabaseServices.Database): its
// objects by handle, read from and saved to the stand-in's plain-text drawing file
// (format at the top of stubs/CadHost/Host/DrawingFile.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Database : IDisposable
    {
        /// The tables every drawing has, each with the records it starts with; a standard table is one line here.
        internal static readonly (Type Table, Type Record, string[] Names)[] StandardTables =
        {
            (typeof(BlockTable), typeof(BlockTableRecord), new[] { BlockTableRecord.ModelSpace, BlockTableRecord.PaperSpace }),
            (typeof(LayerTable), typeof(LayerTableRecord), new[] { "0" }),
            (typeof(LinetypeTable), typeof(LinetypeTableRecord), new[] { "ByBlock", "ByLayer", "Continuous" }),
            (typeof(TextStyleTable), typeof(TextStyleTableRecord), new[] { "Standard" }),
            (typeof(DimStyleTable), typeof(DimStyleTableRecord), new[] { "Standard" }),
            (typeof(ViewTable), typeof(ViewTableRecord), new string[0]),
            (typeof(ViewportTable), typeof(ViewportTableRecord), new string[0]),
        };

        private readonly List<DBObject> objects = new List<DBObject>();
        private readonly Dictionary<long, DBObject> byHandle = new Dictionary<long, DBObject>();
        private long nextHandle = 1;

        public Database(bool buildDefaultDrawing, bool noDocument)
        {
            TransactionManager = new TransactionManager(this);
            if (buildDefaultDrawing)
                AddStandardObjects();
        }

        public TransactionManager TransactionManager { get; }

        /// The drawing's annotation scales and other object contexts.
        public ObjectContextManager ObjectContextManager { get; } = new ObjectContextManager();

        /// The current annotation scale; at first the scale 1:1.
        public AnnotationScale Cannoscale
        {
            get => cannoscale ?? (AnnotationScale)ObjectContextManager.GetContextCollection(ObjectContextManager.AnnotationScales).GetContext("1:1");
            set => cannoscale = value;
        }

        private AnnotationScale cannoscale;
        public string Filename { get; private set; } = string.Empty;

        public ObjectId BlockTableId => First(typeof(BlockTable));
        public ObjectId LayerTableId => First(typeof(LayerTable));
        public ObjectId LinetypeTableId => First(typeof(LinetypeTable));
        public ObjectId TextStyleTableId => First(typeof(TextStyleTable));
        public ObjectId DimStyleTableId => First(typeof(DimStyleTable));
        public ObjectId ViewTableId => First(typeof(ViewTable));
        public ObjectId ViewportTableId => First(typeof(ViewportTable));

        /// True once an object was added or opened for write since the drawing was read or saved
        /// (the DBMOD system variable).
        internal bool IsModified { get; set; }
        /// Whether model space fills the window (true) or a layout's paper space shows.
        public bool TileMode { get; set; } = true;
        /// The paper space viewport; the stand-in draws no viewports.
        public ObjectId PaperSpaceVportId => ObjectId.Null;
        public ObjectId CurrentSpaceId =>
            objects.OfType<BlockTableRecord>().FirstOrDefault(r => !r.IsErased && r.Name == BlockTableRecord.ModelSpace)?.ObjectId ?? ObjectId.Null;

        public void ReadDwgFile(string fileName, FileShare fileSharing, bool allowCPConversion, string password)
        {
            if (!File.Exists(fileName))
                throw new Autodesk.AutoCAD.Runtime.Exception(ErrorStatus.FileNotFound, fileName);
            objects.Clear();
            byHandle.Clear();
            nextHandle = 1;
            CadHost.Host.DrawingFile.Read(this, fileName);
            Filename = fileName;
            IsModified = false;
        }

        public void SaveAs(string fileName, DwgVersion version)
        {
            CadHost.Host.DrawingFile.Write(this, fileName);
            Filename = fileName;
            IsModified = false;
        }

        public ObjectId GetObjectId(bool createIfNotFound, Handle objHandle, int identifier)
        {
            if (TryGetObjectId(objHandle, out ObjectId id))
                return id;
            throw new Autodesk.AutoCAD.Runtime.Exception(ErrorStatus.KeyNotFound, objHandle.ToString());
        }

        public bool TryGetObjectId(Handle handle, out ObjectId id)
        {
            id = byHandle.TryGetValue(handle.Value, out DBObject obj) ? obj.ObjectId : ObjectId.Null;
            return !id.IsNull;
        }

        public void Dispose() { }

        internal IEnumerable<DBObject> Objects => objects;

        /// Adds obj to this database under the given handle (0: the next free one).
        internal void AddObject(DBObject obj, long handle = 0)
        {
            if (obj.Database != null)
                throw new Autodesk.AutoCAD.Runtime.Exception(ErrorStatus.WrongDatabase);
            if (handle == 0)
                handle = nextHandle;
            if (byHandle.ContainsKey(handle))
                throw new Autodesk.AutoCAD.Runtime.Exception(ErrorStatus.DuplicateKey, new Handle(handle).ToString());
            nextHandle = Math.Max(nextHandle, handle + 1);
            obj.Handle = new Handle(handle);
            obj.Database = this;
            objects.Add(obj);
            byHandle[handle] = obj;
            IsModified = true;
        }

        /// Adds each standard table and record that the drawing lacks.
        internal void AddStandardObjects()
        {
            foreach (var standard in StandardTables)
            {
                if (First(standard.Table).IsNull)
                    AddObject((DBObject)Activator.CreateInstance(standard.Table, true));
                DBObject table = First(standard.Table).Target;
                foreach (string name in standard.Names)
                {
                    if (objects.Any(o => standard.Record.IsInstanceOfType(o) && ((SymbolTableRecord)o).Name == name))
                        continue;
                    var record = (SymbolTableRecord)Activator.CreateInstance(standard.Record, true);
                    record.Name = name;
                    AddObject(record);
                    table.Own(record);
                }
            }
        }

        /// The owner an object gets when the drawing file names none: model space for an entity,
        /// its table for a symbol-table record.
        internal DBObject DefaultOwner(DBObject obj)
        {
            if (obj is Entity)
                return CurrentSpaceId.Target;
            foreach (var standard in StandardTables)
                if (standard.Record.IsInstanceOfType(obj))
                    return First(standard.Table).Target;
            return null;
        }

        private ObjectId First(Type type) => objects.FirstOrDefault(o => !o.IsErased && type.IsInstanceOfType(o))?.ObjectId ?? ObjectId.Null;
    }
}
