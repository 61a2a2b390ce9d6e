namespace Autodesk.Civil.Settings
{
  /// <summary>
  /// Settings for AeccAddPressurePartPlanLabel, nested under the "AeccPressurePipeNetwork" path
  /// through the base constructor.
  /// </summary>
  public sealed class SettingsCmdAddPressurePartPlanLabel : SettingsPressureNetwork
  {
    // Constants
    //
    // Summary:
    //     The command that is associated with this settings.
    private const string CommandName = "AeccAddPressurePartPlanLabel";

    // constructors
    internal SettingsCmdAddPressurePartPlanLabel (SettingsRoot root) : base(root, CommandName)
    {
    }
  }
}
