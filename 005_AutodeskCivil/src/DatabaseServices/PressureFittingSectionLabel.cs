/*
 * Managed wrapper for a native fitting section label, sealed under PressurePartSectionLabel,
 * exposing the unmanaged pointer as the fitting section label type.
 */
using System;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;

namespace Autodesk.Civil.DatabaseServices
{
  //
  // Summary:
  //     Class containing a pipe fitting section label.
  [Wrapper("AeccDbFittingSectionLabel")]
  public sealed class PressureFittingSectionLabel : PressurePartSectionLabel
  {
    // Constructors
    internal PressureFittingSectionLabel(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete)
    {
    }
    internal unsafe AeccDbFittingSectionLabel* GetImpObj ()
    {
      // Same pointer the base class returns, only typed as the fitting section label.
      AeccDbFittingSectionLabel* rvDbObj = (AeccDbFittingSectionLabel*)UnmanagedObject.ToPointer();
      GC.KeepAlive (this);
      return rvDbObj;
    }
  }
}
