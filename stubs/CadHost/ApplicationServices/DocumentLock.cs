// Stand-in for the CAD host's document lock (Autodesk.AutoCAD.ApplicationServices.DocumentLock): the
// command-line host runs one command at a time, so there is nothing for a lock to keep out.
using System;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public sealed class DocumentLock : IDisposable
    {
        internal DocumentLock() { }

        public void Dispose() { }
    }
}
