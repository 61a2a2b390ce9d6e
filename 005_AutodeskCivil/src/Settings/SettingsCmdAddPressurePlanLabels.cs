namespace Autodesk.Civil.Settings
{
  /// <summary>
  /// Settings for AeccAddPressurePlanLabels, stored at
  /// "AeccPressurePipeNetwork\AeccAddPressurePlanLabels" under the root.
  /// </summary>
  public sealed class SettingsCmdAddPressurePlanLabels : SettingsPressureNetwork
  {
    // Constants
    //
    // Summary:
    //     The command that is associated with this settings.
    private const string CommandName = "AeccAddPressurePlanLabels";

    // constructors
    internal SettingsCmdAddPressurePlanLabels (SettingsRoot root) : base(root, CommandName)
    {
    }
  }
}
