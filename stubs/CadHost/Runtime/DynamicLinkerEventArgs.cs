// Stand-in for the CAD host's module-loader event data (Autodesk.AutoCAD.Runtime.DynamicLinkerEventArgs).
using System;

namespace Autodesk.AutoCAD.Runtime
{
    public class DynamicLinkerEventArgs : EventArgs
    {
        internal DynamicLinkerEventArgs(string fileName) { FileName = fileName; }

        public string FileName { get; }
    }
}
