/*
 * Shared base for the pipe, fitting and appurtenance section label wrappers; it is not sealed and
 * passes the unmanaged pointer and auto-delete flag to FeatureLabel.
 */
using System;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;

namespace Autodesk.Civil.DatabaseServices
{
  //
  // Summary:
  //     Class containing a pressure part section label.
  [Wrapper("AeccDbPressurePartSectionLabel")]
  public class PressurePartSectionLabel : FeatureLabel
  {
    // Constructors
    protected internal PressurePartSectionLabel(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete)
    {
    }
    internal unsafe AeccDbPressurePartSectionLabel* GetImpObj ()
    {
      // Subclasses hide this with methods of the same name typed to their own native class.
      AeccDbPressurePartSectionLabel* rvDbObj = (AeccDbPressurePartSectionLabel*)UnmanagedObject.ToPointer();
      GC.KeepAlive (this);
      return rvDbObj;
    }
  }
}
