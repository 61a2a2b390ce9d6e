namespace Autodesk.Civil.Settings
{
  /// <summary>
  /// Settings for AeccAddPressurePartsToProf, nested under the "AeccPressurePipeNetwork" path
  /// through the base constructor.
  /// </summary>
  public sealed class SettingsCmdAddPressurePartsToProf : SettingsPressureNetwork
  {
    // Constants
    //
    // Summary:
    //     The command that is associated with this settings.
    private const string CommandName = "AeccAddPressurePartsToProf";

    // constructors
    internal SettingsCmdAddPressurePartsToProf (SettingsRoot root) : base(root, CommandName)
    {
    }
  }
}
