using System;
namespace AeccCoGoEditor
{


	/// <summary>
	/// The base of the editor's dialogs. Its shared formats follow the user settings: the
	/// distance mask has iDistAccu decimals and bearings are written with iDirectionAccu.
	/// </summary>
	public class DialogBase : System.Windows.Forms.Form
	{
		public static int g_formatAnglePrec = My.MySettings.Default.iDirectionAccu;
		public static string g_formatDist = Utilities.setPrecision(My.MySettings.Default.iDistAccu);
	}

}
