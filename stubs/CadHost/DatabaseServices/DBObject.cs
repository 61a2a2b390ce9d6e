// Stand-in for the CAD host's database object (Autodesk.AutoCAD.DatabaseServices.DBObject). Its
// public settable properties are what the drawing file stores (see CadHost.Host.DrawingFile).
using System;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract class DBObject : IDisposable
    {
        internal OpenMode OpenedAs = OpenMode.ForWrite;

        public ObjectId ObjectId => Database == null ? ObjectId.Null : new ObjectId(this);
        public Handle Handle { get; internal set; }
        public Database Database { get; internal set; }
        public ObjectId OwnerId { get; internal set; }
        public bool IsErased { get; private set; }
        public bool IsWriteEnabled => OpenedAs == OpenMode.ForWrite;
        public bool IsReadEnabled => true;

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
