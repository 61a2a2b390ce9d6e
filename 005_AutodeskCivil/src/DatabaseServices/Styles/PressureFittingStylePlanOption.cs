/*
 * Holds a raw pointer to a native fitting style, taken at construction and handed back as-is by
 * GetImpObj; nothing here frees it.
 */
using System.Windows.Forms;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
  //
  // Summary:
  //     Class representing a pressure fitting style plan option.
  public sealed class PressureFittingStylePlanOption
  {
    // fields
    private unsafe AeccDbFittingStyle* m_FittingStyle;

    internal unsafe PressureFittingStylePlanOption(AeccDbFittingStyle* fittingStyle)
    {
      // Stored without a null check.
      m_FittingStyle = fittingStyle;
    }
    internal unsafe AeccDbFittingStyle* GetImpObj()
    {
      return m_FittingStyle;
    }
  }
}
