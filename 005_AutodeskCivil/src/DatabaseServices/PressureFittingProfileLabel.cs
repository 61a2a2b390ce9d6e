/*
 * Managed wrapper for a native fitting profile label under PressurePartProfileLabel; it adds a
 * GetImpObj typed to the fitting subtype.
 */
using System;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;

namespace Autodesk.Civil.DatabaseServices
{
  //
  // Summary:
  //     Class containing a pressure fitting profile label.
  [Wrapper("AeccDbFittingProfileLabel")]
  public sealed class PressureFittingProfileLabel : PressurePartProfileLabel
  {
    // Constructors
    internal PressureFittingProfileLabel(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete)
    {
    }
    internal unsafe AeccDbFittingProfileLabel* GetImpObj ()
    {
      // The base class also has a GetImpObj with its own return type; this one hides it for
      // callers holding this class.
      AeccDbFittingProfileLabel* rvDbObj = (AeccDbFittingProfileLabel*)UnmanagedObject.ToPointer();
      GC.KeepAlive (this);
      return rvDbObj;
    }
  }
}
