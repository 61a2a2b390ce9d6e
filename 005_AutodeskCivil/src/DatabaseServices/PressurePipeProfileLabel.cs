/*
 * Managed wrapper for a native pressure pipe profile label, sealed under PressurePartProfileLabel,
 * with construction forwarded unchanged to the base.
 */
using System;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;

namespace Autodesk.Civil.DatabaseServices
{
  //
  // Summary:
  //     Class containing a pressure pipe profile label.
  [Wrapper("AeccDbPressurePipeProfileLabel")]
  public sealed class PressurePipeProfileLabel : PressurePartProfileLabel
  {
    // Constructors
    internal PressurePipeProfileLabel(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete)
    {
    }
    internal unsafe AeccDbPressurePipeProfileLabel* GetImpObj ()
    {
      // GC.KeepAlive after the read keeps the wrapper from being collected while its pointer is
      // being taken.
      AeccDbPressurePipeProfileLabel* rvDbObj = (AeccDbPressurePipeProfileLabel*)UnmanagedObject.ToPointer();
      GC.KeepAlive (this);
      return rvDbObj;
    }
  }
}
