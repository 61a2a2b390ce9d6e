/*
 * Managed wrapper for a native appurtenance profile label; construction and pointer handling are
 * passed to PressurePartProfileLabel, and GetImpObj narrows the pointer to this subtype.
 */
using System;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;

namespace Autodesk.Civil.DatabaseServices
{
  //
  // Summary:
  //     Class containing a pressure appurtenance profile label.
  [Wrapper("AeccDbAppurtenanceProfileLabel")]
  public sealed class PressureAppurtenanceProfileLabel : PressurePartProfileLabel
  {
    // Constructors
    internal PressureAppurtenanceProfileLabel(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete)
    {
    }
    internal unsafe AeccDbAppurtenanceProfileLabel* GetImpObj ()
    {
      // The cast assumes the pointer was created for this exact native type; nothing checks it.
      AeccDbAppurtenanceProfileLabel* rvDbObj = (AeccDbAppurtenanceProfileLabel*)UnmanagedObject.ToPointer();
      GC.KeepAlive (this);
      return rvDbObj;
    }
  }
}
