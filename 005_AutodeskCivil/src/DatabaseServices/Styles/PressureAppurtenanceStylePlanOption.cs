/*
 * Holds a raw pointer to a native appurtenance style, given at construction and returned unchanged
 * by GetImpObj; the option neither owns nor frees the style.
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
  //     Class representing a pressure appurtenance style plan option.
  public sealed class PressureAppurtenanceStylePlanOption
  {
    // fields
    private unsafe AeccDbAppurtenanceStyle* m_AppurtenanceStyle;

    internal unsafe PressureAppurtenanceStylePlanOption(AeccDbAppurtenanceStyle* appurtenanceStyle)
    {
      m_AppurtenanceStyle = appurtenanceStyle;
    }
    internal unsafe AeccDbAppurtenanceStyle* GetImpObj()
    {
      // Returns the field directly; no GC.KeepAlive call is made here.
      return m_AppurtenanceStyle;
    }
  }
}
