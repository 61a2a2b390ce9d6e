/*
 * Managed wrapper for a native section of a pressure pipe network, derived from Section; its
 * constructor forwards the unmanaged pointer and auto-delete flag to the base.
 */
using System;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

using Autodesk.Civil.Runtime;
using Autodesk.Civil.Internal;
using Autodesk.Civil.ApplicationServices;

namespace Autodesk.Civil.DatabaseServices
{
  [Wrapper("AeccDbSectionPressurePipeNetwork")]
  public sealed class SectionPressurePipeNetwork : Section
  {
    // constructors
    internal SectionPressurePipeNetwork(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete)
    {
    }

    // methods
    private unsafe AeccDbSectionPressurePipeNetwork* GetImpObj ()
    {
      // Private here, so only this class reads the typed pointer.
      AeccDbSectionPressurePipeNetwork* rvDbObj = (AeccDbSectionPressurePipeNetwork*)UnmanagedObject.ToPointer();
      GC.KeepAlive (this);
      return rvDbObj;
    }
  }
}
