using System;
using System.Windows;

namespace Autodesk.Aec.UI.Ribbon
{
	/// <summary>
	/// Converts a command status that designates if the Plan display representation is edited
	/// to a Boolean
	/// </summary>
	public class SpaceEditSurfacesConverter : CommandDrivenValueToBooleanConverter
	{
		/// <summary>
		/// Is the button selected
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		protected override bool IsChecked(object value)
		{
            // A null or unset binding value shows as unchecked; any other value goes through
            // Convert.ToBoolean instead of the short cast in the base class.
            return value != null && value != System.Windows.DependencyProperty.UnsetValue && System.Convert.ToBoolean(value);
		}
    }
}
