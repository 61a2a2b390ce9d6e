/*
 * Thin wrapper around a Desktop Connector Item that exposes its name, id, paths and server and
 * folder flags as virtual properties, so subclasses can override them. Every property reads
 * straight through to Item. On an instance built with the parameterless constructor, or from a
 * null item, reading any property throws NullReferenceException.
 */
using Autodesk.DesktopConnector.API;

namespace ZalvoTix
{
    public class FileItem
    {
        public FileItem()
        {
        }

        public FileItem(Item item)
        {
            this.Item = item;
        }

        public Item Item { get; private set; }

        public virtual string Name
        {
            get
            {
                return this.Item.Name;
            }
        }

        public virtual ItemId Id
        {
            get
            {
                return this.Item.Id;
            }
        }

        public virtual bool IsOnServer
        {
            get
            {
                return this.Item.IsOnServer;
            }
        }

        public virtual bool IsFolder
        {
            get
            { 
                return this.Item.IsFolder;
            }
        }

        public virtual string RelativePath
        {
            get
            {
                return this.Item.RelativePath;
            }
        }

        public virtual string WorkspacePath
        {
            get
            {
                return this.Item.WorkspacePath;
            }
        }


    }
}
