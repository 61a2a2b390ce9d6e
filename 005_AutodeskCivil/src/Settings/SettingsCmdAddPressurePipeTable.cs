namespace Autodesk.Civil.Settings
{
  /// <summary>
  /// Settings for AeccAddPressurePipeTable, stored at
  /// "AeccPressurePipeNetwork\AeccAddPressurePipeTable" under the root.
  /// </summary>
  public sealed class SettingsCmdAddPressurePipeTable : SettingsPressureNetwork
  {
    // Constants
    //
    // Summary:
    //     The command that is associated with this settings.
    private const string CommandName = "AeccAddPressurePipeTable";

    // constructors
    internal SettingsCmdAddPressurePipeTable (SettingsRoot root) : base(root, CommandName)
    {
    }
  }
}
