/*
 * Managed wrapper for a native pressure pipe section label, a sealed subclass of
 * PressurePartSectionLabel with a pipe-typed pointer accessor.
 */
using System;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;

namespace Autodesk.Civil.DatabaseServices
{
  //
  // Summary:
  //     Class containing a pressure pipe section label.
  [Wrapper("AeccDbPressurePipeSectionLabel")]
  public sealed class PressurePipeSectionLabel : PressurePartSectionLabel
  {
    // Constructors
    internal PressurePipeSectionLabel(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete)
    {
    }
    internal unsafe AeccDbPressurePipeSectionLabel* GetImpObj ()
    {
      // Casts without checking the native type, so the pointer must come from a pressure pipe
      // section label object.
      AeccDbPressurePipeSectionLabel* rvDbObj = (AeccDbPressurePipeSectionLabel*)UnmanagedObject.ToPointer();
      GC.KeepAlive (this);
      return rvDbObj;
    }
  }
}
