/*
 * Managed wrapper around a native crossing pressure pipe profile label, built from an unmanaged
 * pointer and an auto-delete flag passed to the base label class.
 */
using System;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;

namespace Autodesk.Civil.DatabaseServices
{
  //
  // Summary:
  //     Class containing a crossing pressure pipe profile label.
  [Wrapper("AeccDbCrossingPressurePipeProfileLabel")]
  public sealed class CrossingPressurePipeProfileLabel : PressurePartProfileLabel
  {
    // Constructors
    internal CrossingPressurePipeProfileLabel(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete)
    {
    }
    internal unsafe AeccDbCrossingPressurePipeProfileLabel* GetImpObj ()
    {
      // Casts the stored pointer to the native type; GC.KeepAlive keeps this wrapper reachable
      // until the cast is done.
      AeccDbCrossingPressurePipeProfileLabel* rvDbObj = (AeccDbCrossingPressurePipeProfileLabel*)UnmanagedObject.ToPointer();
      GC.KeepAlive (this);
      return rvDbObj;
    }
  }
}
