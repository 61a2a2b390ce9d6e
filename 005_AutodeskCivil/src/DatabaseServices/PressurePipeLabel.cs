/*
 * Managed wrapper for a native pressure pipe label, taken straight from FeatureLabel; it adds only
 * a GetImpObj typed to the pipe label.
 */
using System;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;

namespace Autodesk.Civil.DatabaseServices
{
  //
  // Summary:
  //     Class containing a pressure pipe label.
  [Wrapper("AeccDbPressurePipeLabel")]
  public sealed class PressurePipeLabel : FeatureLabel
  {
    // Constructors
    internal PressurePipeLabel(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete)
    {
    }
    internal unsafe AeccDbPressurePipeLabel* GetImpObj ()
    {
      // No null check: a null unmanaged pointer comes back as a null native pointer.
      AeccDbPressurePipeLabel* rvDbObj = (AeccDbPressurePipeLabel*)UnmanagedObject.ToPointer();
      GC.KeepAlive (this);
      return rvDbObj;
    }
  }
}
