/*
 * Managed wrapper for a native fitting label, derived directly from FeatureLabel, whose only
 * addition is a typed view of the unmanaged pointer.
 */
using System;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;

namespace Autodesk.Civil.DatabaseServices
{
  //
  // Summary:
  //     Class containing a fitting label.
  [Wrapper("AeccDbFittingLabel")]
  public sealed class PressureFittingLabel : FeatureLabel
  {
    // Constructors
    internal PressureFittingLabel(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete)
    {
    }
    internal unsafe AeccDbFittingLabel* GetImpObj ()
    {
      // Reinterprets the base class's pointer; no copy of the native object is made.
      AeccDbFittingLabel* rvDbObj = (AeccDbFittingLabel*)UnmanagedObject.ToPointer();
      GC.KeepAlive (this);
      return rvDbObj;
    }
  }
}
