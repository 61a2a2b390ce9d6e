/*
 * Ambient settings bound to the fixed fitting path, handed to SettingsAmbient at construction.
 */
namespace Autodesk.Civil.Settings
{
  public sealed class SettingsPressureFitting : SettingsAmbient
  {
    // Constants
    private const string SettingsPath = "AeccFitting";

    // constructors
    internal SettingsPressureFitting (SettingsRoot root) : base(root, SettingsPath)
    {
    }
  }
}
