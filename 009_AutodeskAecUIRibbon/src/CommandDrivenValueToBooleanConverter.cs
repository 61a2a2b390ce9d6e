using System;
using System.Windows.Data;
using System.Globalization;

namespace Autodesk.Aec.UI.Ribbon
{
    /// <summary>
    /// Converts a command status to a Boolean and back
    /// </summary>
    public class CommandDrivenValueToBooleanConverter : IValueConverter
    {
        /// <summary>
        /// Macro used before state turns on when calling ConvertBack(). If null or empty string, nothing executed.
        /// </summary>
        public string OnMacro { get; set; }
        /// <summary>
        /// Macro used when state turns off when calling ConvertBack(). If null or empty string, nothing executed.
        /// </summary>
        public string OffMacro { get; set; }

        /// <summary>
        /// Converts a command value to a Boolean
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        protected virtual bool IsChecked(object value)
        {
            // The value must be a boxed short; any other boxed type, or null, makes the unboxing
            // throw.
            short state = (short)value;
            return (state != 0);
        }

        /// <summary>
        /// Convert the value, which is a command system variable telling whether
        /// a command is active, and return a Boolean value for the command
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return IsChecked(value);
        }
        /// <summary>
        /// Convert a Boolean value back to a command value
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Each ribbon toggle runs one macro, echoed and with any running command cancelled
            // first, with the menu macro flag set and the selection not restored.
            bool boolValue = (bool)value;
            if (boolValue && !string.IsNullOrEmpty(OnMacro))
            {
                 AecRibbonUtils.SendStringToExecute(OnMacro, true, true, false, true, null);
            }
            else if (!boolValue && !string.IsNullOrEmpty(OffMacro))
            {
                AecRibbonUtils.SendStringToExecute(OffMacro, true, true, false, true, null);
            }
            // Ribbon and Control are two way bindings
            // DoNothing means we don't assign any value to ConvertBack() result
            return Autodesk.AutoCAD.Windows.Data.DataBindings.DoNothing; 
        }
    }
}
