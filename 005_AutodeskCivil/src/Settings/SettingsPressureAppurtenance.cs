/*
 * Ambient settings bound to the fixed appurtenance path, handed to SettingsAmbient at
 * construction.
 */
namespace Autodesk.Civil.Settings
{
  public sealed class SettingsPressureAppurtenance : SettingsAmbient
  {
    // Constants
    private const string SettingsPath = "AeccAppurtenance";

    // constructors
    internal SettingsPressureAppurtenance (SettingsRoot root) : base(root, SettingsPath)
    {
    }
  }
}
