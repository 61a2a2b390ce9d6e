// Stand-in for the CAD host's web-services sign-in button (Autodesk.Windows.WebServicesLoginButton):
// shows whether a user is signed in and holds the menu items of its drop-down; the console host has
// no button to animate.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Internal;

namespace Autodesk.Windows
{
    public class WebServicesLoginButton
    {
        public bool IsLoggedIn => WSUtils.IsLoggedIn();

        private List<RibbonItem> items;

        /// Made on first use: ribbon items hold WPF images, which Mono can't load.
        public List<RibbonItem> Items => items ?? (items = new List<RibbonItem>());

        /// Raised when the user opens the button's drop-down menu.
        public event EventHandler<EventArgs> DropDownOpened;

        public void StartAnimation(WebServicesAnimationType type) { }

        public void StopAnimation(WebServicesAnimationType type) { }
    }
}
