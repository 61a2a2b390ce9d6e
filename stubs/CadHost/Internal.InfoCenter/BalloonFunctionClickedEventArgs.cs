// Stand-in for the event data of a click on a notification balloon's action link
// (Autodesk.Internal.InfoCenter.BalloonFunctionClickedEventArgs).
using System;

namespace Autodesk.Internal.InfoCenter
{
    public class BalloonFunctionClickedEventArgs : EventArgs
    {
    }
}
