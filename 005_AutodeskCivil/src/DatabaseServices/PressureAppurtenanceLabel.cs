/*
 * Managed wrapper for a native appurtenance label that derives straight from FeatureLabel, not
 * from the pressure part profile or section label bases.
 */
using System;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;

namespace Autodesk.Civil.DatabaseServices
{
  //
  // Summary:
  //     Class containing an appurtenance label.
  [Wrapper("AeccDbAppurtenanceLabel")]
  public sealed class PressureAppurtenanceLabel : FeatureLabel
  {
    // Constructors
    internal PressureAppurtenanceLabel(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete)
    {
    }
    internal unsafe AeccDbAppurtenanceLabel* GetImpObj ()
    {
      // Returns the unmanaged pointer reinterpreted as the native label type, without any null
      // check.
      AeccDbAppurtenanceLabel* rvDbObj = (AeccDbAppurtenanceLabel*)UnmanagedObject.ToPointer();
      GC.KeepAlive (this);
      return rvDbObj;
    }
  }
}
