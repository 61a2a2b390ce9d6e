// Stand-in for small enumerations of the CAD host's ribbon and UI framework (Autodesk.Windows).
using System;

namespace Autodesk.Windows
{
    public enum RibbonItemSize
    {
        Standard,
        Large
    }

    /// The standard buttons of a task dialog; a pressed one returns its dialog result id (in
    /// brackets).
    [Flags]
    public enum TaskDialogCommonButtons
    {
        None = 0,
        Ok = 1,       // 1
        Yes = 2,      // 6
        No = 4,       // 7
        Cancel = 8,   // 2
        Retry = 16,   // 4
        Close = 32    // 8
    }

    public enum WebServicesAnimationType { Loading }
}
