// Stand-in for the CAD host's document event data (Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventArgs).
using System;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class DocumentCollectionEventArgs : EventArgs
    {
        internal DocumentCollectionEventArgs(Document document) { Document = document; }

        public Document Document { get; }
    }
}
