// Stand-in for the CAD host's runtime enumerations (Autodesk.AutoCAD.Runtime).
using System;

namespace Autodesk.AutoCAD.Runtime
{
    public enum ErrorStatus
    {
        OK = 0,
        NotImplementedYet,
        InvalidInput,
        InvalidIndex,
        KeyNotFound,
        DuplicateKey,
        DuplicateRecordName,
        NullObjectId,
        NullObjectPointer,
        WrongObjectType,
        WasErased,
        NotOpenForWrite,
        WrongDatabase,
        FileNotFound,
        FilerError,
        NotApplicable,
        InvalidExtents
    }

    /// <summary>
    /// Only Modal (0) here; the host also defines Transparent, UsePickSet and others.
    /// </summary>
    [Flags]
    public enum CommandFlags
    {
        Modal = 0
    }

    public delegate void ModuleLoadAbortedEventHandler(object sender, DynamicLinkerEventArgs e);

    public delegate void ModuleLoadedEventHandler(object sender, DynamicLinkerEventArgs e);
}
