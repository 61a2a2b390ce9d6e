// Stand-in for the CAD host's notification balloon manager (Autodesk.Private.InfoCenter.PaletteMgr):
// a balloon is written to standard output, its title and text, then its action link if it has one.
using System;
using Autodesk.Internal.InfoCenter;

namespace Autodesk.Private.InfoCenter
{
    public class PaletteMgr
    {
        public void ShowBalloon(string id, string category, string title, string text, string action, BalloonFunctionClickedEventHandler actionClicked)
        {
            Console.WriteLine("[" + category + "] " + title + ": " + text + (action == null ? "" : " (" + action + ")"));
        }
    }
}
