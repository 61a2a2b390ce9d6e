using System;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
namespace Autodesk.Civil.DatabaseServices.Styles
{
  public sealed partial class LabelStylesPressurePipeRoot: LabelStylesNode
  {
    //
    // Summary:
    //     Gets the plan/profile label style collection.
    //
    // Returns:
    //     A LabelStyleCollection Object containing the plan/profile label style collection.
    [Obsolete("Use LabelStylePressurePipeRoot.PlanProfileLabelStyles instead.", false)]
    [DeprecatedVersion(CivilVersion.Civil3D2021)]
    public LabelStyleCollection LabelStyles {
      // Kept for older callers. It only forwards to PlanProfileLabelStyles, so both give the same
      // result.
      get { return this.PlanProfileLabelStyles; }
    }
  }
}
