// Stand-in for the CAD host's document lock (Autodesk.AutoCAD.ApplicationServices.DocumentLock).
using System;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public sealed class DocumentLock : IDisposable
    {
        internal DocumentLock(Document document) { Document = document; }

        internal Document Document { get; }

        public void Dispose() { }
    }
}
