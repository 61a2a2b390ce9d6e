// Stand-in for the CAD host's database object (Autodesk.AutoCAD.DatabaseServices.DBObject). Its
// public settable properties are what the drawing file stores (see CadHost.Host.DrawingFile).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract class DBObject : IDisposable
    {
        internal OpenMode OpenedAs = OpenMode.ForWrite;

        public ObjectId ObjectId => Database == null ? ObjectId.Null : new ObjectId(this);
        public ObjectId Id => ObjectId;
        public Handle Handle { get; internal set; }
        public Database Database { get; internal set; }
        public ObjectId OwnerId { get; internal set; }
        public bool IsErased { get; private set; }
        public bool IsWriteEnabled => OpenedAs == OpenMode.ForWrite;

        /// The dictionary this object owns (owner= in the drawing file), or null.
        public ObjectId ExtensionDictionary =>
            this is DBDictionary || Database == null ? ObjectId.Null :
            Database.Objects.OfType<DBDictionary>().FirstOrDefault(d => !d.IsErased && d.OwnerId == ObjectId)?.ObjectId ?? ObjectId.Null;

        /// The object's COM face: in the stand-in, the object itself (its class implements the COM
        /// interfaces the parts read).
        public object AcadObject => this;

        public AnnotativeStates Annotative { get; set; } = AnnotativeStates.NotApplicable;

        private readonly List<ObjectContext> contexts = new List<ObjectContext>();

        public void AddContext(ObjectContext context)
        {
            if (!HasContext(context))
                contexts.Add(context);
        }

        public bool HasContext(ObjectContext context) => contexts.Contains(context);

        public void Erase() => Erase(true);
        public void Erase(bool erasing) { IsErased = erasing; }
        public void UpgradeOpen() { OpenedAs = OpenMode.ForWrite; }
        public void DowngradeOpen() { OpenedAs = OpenMode.ForRead; }
        public virtual void Dispose() { }

        /// Whether the object is of a class that a plug-in defines, not one of the host's own.
        public static bool IsCustomObject(ObjectId id) => id.Target != null && id.Target.GetType().Assembly != typeof(DBObject).Assembly;

        /// Makes this object the owner of child; containers also keep it in their list.
        internal virtual void Own(DBObject child)
        {
            child.OwnerId = ObjectId;
        }
    }
}
