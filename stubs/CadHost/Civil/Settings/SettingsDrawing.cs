// Stand-in for the civil layer's drawing settings (Autodesk.Civil.Settings.SettingsDrawing): the units
// of the drawing, kept while it is open.
namespace Autodesk.Civil.Settings
{
    public class SettingsDrawing
    {
        internal SettingsDrawing(SettingsRoot root) { AmbientSettings = new SettingsAmbient(root, "Ambient"); }

        public SettingsAmbient AmbientSettings { get; }
        public SettingsUnitZone UnitZoneSettings { get; } = new SettingsUnitZone();
    }
}
