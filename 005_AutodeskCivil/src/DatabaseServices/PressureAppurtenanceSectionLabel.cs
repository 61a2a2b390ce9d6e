/*
 * Managed wrapper for a native appurtenance section label, a sealed leaf under
 * PressurePartSectionLabel that adds only a typed accessor for its unmanaged pointer.
 */
using System;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;

namespace Autodesk.Civil.DatabaseServices
{
  //
  // Summary:
  //     Class containing an appurtenance part section label.
  [Wrapper("AeccDbAppurtenanceSectionLabel")]
  public sealed class PressureAppurtenanceSectionLabel : PressurePartSectionLabel
  {
    // Constructors
    internal PressureAppurtenanceSectionLabel(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete)
    {
    }
    internal unsafe AeccDbAppurtenanceSectionLabel* GetImpObj ()
    {
      AeccDbAppurtenanceSectionLabel* rvDbObj = (AeccDbAppurtenanceSectionLabel*)UnmanagedObject.ToPointer();
      // Keeps the wrapper alive until the pointer has been read from it.
      GC.KeepAlive (this);
      return rvDbObj;
    }
  }
}
