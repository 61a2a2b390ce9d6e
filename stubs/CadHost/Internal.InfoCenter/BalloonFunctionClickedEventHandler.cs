// Stand-in for the handler of a click on a notification balloon's action link
// (Autodesk.Internal.InfoCenter.BalloonFunctionClickedEventHandler).
namespace Autodesk.Internal.InfoCenter
{
    public delegate void BalloonFunctionClickedEventHandler(object sender, BalloonFunctionClickedEventArgs e);
}
