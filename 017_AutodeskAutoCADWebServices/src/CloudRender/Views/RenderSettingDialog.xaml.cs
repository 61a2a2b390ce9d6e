/*
 * Code-behind for a modal settings window. The save command closes it with a true result, and the
 * help command runs the render gallery command.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Autodesk.AutoCAD.WebServices.CloudRender.Views
{
	/// <summary>
	/// Interaction logic for RenderSettingDialog.xaml
	/// </summary>
	public partial class RenderSettingDialog : Window
	{
		public RenderSettingDialog()
		{
			this.InitializeComponent();
		}

		private void SaveCommand_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			// Setting DialogResult closes a window opened with ShowDialog and makes that call
			// return true.
			this.DialogResult = true;
		}

		private void HelpCommand_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			new Commands.ShowRenderGalleryCommand().Execute(null);
		}
	}
}
