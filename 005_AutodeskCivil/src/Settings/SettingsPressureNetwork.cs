/*
 * Ambient settings for pressure networks: one constructor uses the base path, the other appends a
 * backslash and a command name, such as AeccAddAppurtTable.
 */
namespace Autodesk.Civil.Settings
{
  public class SettingsPressureNetwork : SettingsAmbient
  {
    // Constants
    private const string SettingsPath = "AeccPressurePipeNetwork";

    // constructors
    internal SettingsPressureNetwork (SettingsRoot root, string cmdSettingsName) : base(root, SettingsPath + "\\" + cmdSettingsName)
    {
    }
    internal SettingsPressureNetwork (SettingsRoot root) : base(root, SettingsPath)
    {
    }
  }
}
