using System;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.Civil.Runtime
{
  /// <summary>
  /// Base of the civil wrappers over native data that another native object owns (an alignment's
  /// superelevation data and its elements). It keeps the pointer and hands it to the native calls;
  /// the owner frees the data, so deleting the wrapper frees nothing.
  /// </summary>
  public abstract class ManagedObject : DisposableWrapper
  {
    protected ManagedObject(IntPtr unmanagedPointer, bool autoDelete)
      : base(unmanagedPointer, autoDelete)
    {
    }

    internal unsafe void* GetImpObj()
    {
      void* rvImpObj = UnmanagedObject.ToPointer();
      GC.KeepAlive(this);
      return rvImpObj;
    }

    protected internal override void DeleteUnmanagedObject()
    {
    }
  }
}
