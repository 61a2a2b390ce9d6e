/*
 * Shared base for the pressure pipe, crossing pipe, fitting and appurtenance profile label
 * wrappers; its protected internal constructor forwards the unmanaged pointer and auto-delete flag
 * to FeatureLabel.
 */
using System;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;

namespace Autodesk.Civil.DatabaseServices
{
  //
  // Summary:
  //     Class containing a pressure part profile label.
  [Wrapper("AeccDbPressurePartProfileLabel")]
  public class PressurePartProfileLabel : FeatureLabel
  {
    // Constructors
    protected internal PressurePartProfileLabel(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete)
    {
    }
    internal unsafe AeccDbPressurePartProfileLabel* GetImpObj ()
    {
      // Typed to the common profile label base, whatever the derived type.
      AeccDbPressurePartProfileLabel* rvDbObj = (AeccDbPressurePartProfileLabel*)UnmanagedObject.ToPointer();
      GC.KeepAlive (this);
      return rvDbObj;
    }
  }
}
