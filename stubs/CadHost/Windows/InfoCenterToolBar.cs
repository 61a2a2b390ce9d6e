// Stand-in for the CAD host's notification toolbar (Autodesk.Windows.InfoCenterToolBar): a UI
// object of the thread that made it, holding the web-services sign-in button.
using System.Windows.Threading;

namespace Autodesk.Windows
{
    public class InfoCenterToolBar : DispatcherObject
    {
        public WebServicesLoginButton WebServicesLoginButton { get; } = new WebServicesLoginButton();
    }
}
