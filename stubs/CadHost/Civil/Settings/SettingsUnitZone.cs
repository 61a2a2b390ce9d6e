// Stand-in for the civil layer's unit-zone settings (Autodesk.Civil.Settings.SettingsUnitZone): which
// foot meters are converted with.
namespace Autodesk.Civil.Settings
{
    public class SettingsUnitZone
    {
        internal SettingsUnitZone() { }

        public ImperialToMetricConversionType ImperialToMetricConversion { get; set; } = ImperialToMetricConversionType.InternationalFoot;
    }
}
