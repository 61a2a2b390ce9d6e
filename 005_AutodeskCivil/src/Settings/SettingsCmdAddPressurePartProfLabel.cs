namespace Autodesk.Civil.Settings
{
  /// <summary>
  /// Settings for AeccAddPressurePartProfLabel, nested under the "AeccPressurePipeNetwork" path
  /// through the base constructor.
  /// </summary>
  public sealed class SettingsCmdAddPressurePartProfLabel : SettingsPressureNetwork
  {
    // Constants
    //
    // Summary:
    //     The command that is associated with this settings.
    private const string CommandName = "AeccAddPressurePartProfLabel";

    // constructors
    internal SettingsCmdAddPressurePartProfLabel (SettingsRoot root) : base(root, CommandName)
    {
    }
  }
}
