namespace Autodesk.Civil.Settings
{
  /// <summary>
  /// Settings for AeccAddAppurtTable, stored at "AeccPressurePipeNetwork\AeccAddAppurtTable" under
  /// the root.
  /// </summary>
  public sealed class SettingsCmdAddAppurtTable : SettingsPressureNetwork
  {
    // Constants
    //
    // Summary:
    //     The command that is associated with this settings.
    private const string CommandName = "AeccAddAppurtTable";

    // constructors
    internal SettingsCmdAddAppurtTable (SettingsRoot root) : base(root, CommandName)
    {
    }
  }
}
