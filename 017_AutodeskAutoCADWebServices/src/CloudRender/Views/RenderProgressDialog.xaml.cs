/*
 * Shows a progress window with a loading image and removes its title-bar close button through
 * Win32 once the window has loaded, so the window is closed from code. DelayedClose closes it
 * about two seconds later on the UI thread, and ImmediateClose closes it at once and cancels a
 * pending delayed close through the shared shouldDelayClose flag.
 */
using System.Windows.Controls;
using System.Timers;
using System.Windows;
using System.Windows.Interop;
using System.Runtime.InteropServices;

namespace Autodesk.AutoCAD.WebServices.CloudRender.Views
{
    /// <summary>
    /// Interaction logic for RenderProgressDialog.xaml
    /// </summary>
    public partial class RenderProgressDialog : System.Windows.Window
    {
        /// <summary>
        /// Win32 index of the window style for GetWindowLong and SetWindowLong, and the style bit
        /// for the caption's system menu and close button.
        /// </summary>
        private const int GWL_STYLE = -16;
        private const int WS_SYSMENU = 0x00080000;

        [DllImport("user32.dll", SetLastError = true)]
        private static extern int GetWindowLong(System.IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(System.IntPtr hWnd, int nIndex, int dwNewLong);

        public RenderProgressDialog()
        {
            InitializeComponent();
            LoadingImagePictureBox.Image = LocalResources.Image_Loading;

            // Override the WS_SYSMENU to remove the close button to the window.
            // This must be done after the handle is constructed.
            RoutedEventHandler handler = null;
            // The handler removes itself after its first run, so the style changes only on the
            // first Loaded event.
            handler = delegate(object sender, RoutedEventArgs e)
            {
                HideCloseButton();
                Loaded -= handler;
            };
            Loaded += handler;
        }

        public void DelayedClose()
        {
            var timer = new Timer(2000);
            timer.Elapsed += (sender, args) =>
            {
                // Elapsed runs on a thread-pool thread, so the flag is checked here and again on
                // the UI thread, where Close must run; an ImmediateClose between the two checks
                // makes the delayed close do nothing.
                if (!shouldDelayClose)
                {
                    return;
                }

                this.Dispatcher.BeginInvoke((System.Action)(() =>
                {
                    if (!shouldDelayClose)
                    {
                        return;
                    }

                    this.Close();
                }));
            };

            shouldDelayClose = true;
            timer.Start();
        }

        public void ImmediateClose()
        {
            shouldDelayClose = false;
            this.Close();
        }

        private void HideCloseButton()
        {
            System.IntPtr hwnd = new WindowInteropHelper(this).Handle;
            SetWindowLong(hwnd, GWL_STYLE, GetWindowLong(hwnd, GWL_STYLE) & ~WS_SYSMENU);
        }

        private bool shouldDelayClose;
    }
}
