namespace Autodesk.Civil.Settings
{
  /// <summary>
  /// Settings for AeccAddFittingTable, stored at "AeccPressurePipeNetwork\AeccAddFittingTable"
  /// under the root.
  /// </summary>
  public sealed class SettingsCmdAddFittingTable : SettingsPressureNetwork
  {
    // Constants
    //
    // Summary:
    //     The command that is associated with this settings.
    private const string CommandName = "AeccAddFittingTable";

    // constructors
    internal SettingsCmdAddFittingTable (SettingsRoot root) : base(root, CommandName)
    {
    }
  }
}
