using System;
using System.Windows.Forms;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
  //
  // Summary:
  //     Class representing a pressure part size.
  public sealed partial class PressurePartSize : DisposableWrapper, IEquatable<PressurePartSize>
  {
    // properties
    //
    // Summary:
    //     Gets the domain for the size.
    //
    // Returns:
    //     A PressurePartDomainType containing the domain.
    public unsafe PressurePartDomainType Domain {
      // The native domain value is cast directly to the managed enum, so both must keep the same
      // numbering.
      get { PressurePartDomainType rvPressurePartDomainType = (PressurePartDomainType)AeccPressurePart.getDomain(GetImpObj()); GC.KeepAlive(this); return rvPressurePartDomainType; }
    }
    //
    // Summary:
    //     Gets the part type for this part.
    //
    // Returns:
    //     A PressurePartType containing the part type.
    public unsafe PressurePartType PartType {
      // The same direct cast as Domain: the native and managed part-type numbering must match.
      get { PressurePartType rvPressurePartType = (PressurePartType)AeccPressurePart.getPartType(GetImpObj()); GC.KeepAlive(this); return rvPressurePartType; }
    }

    // methods
    //
    // Summary:
    //     Determines whether the specified object is equal to the current object.
    //
    // Parameters:
    //   rhs:
    //     The object to compare with the current object.
    //
    // Returns:
    //     true if the specified object is equal to the current object; otherwise,false.
    public sealed override bool Equals (object rhs)
    {
      // The runtime types must match exactly before the typed overload runs. A null or a different
      // type is never equal.
      return (rhs != null && GetType () == rhs.GetType () && Equals ((PressurePartSize)rhs));
    }
    //
    // Summary:
    //     Determines whether the specified PressurePartSize is equal to the current PressurePartSize.
    //
    // Parameters:
    //   rhs:
    //     The PressurePartSize to compare with the current PressurePartSize.
    //
    // Returns:
    //     true if the specified PressurePartSize is equal to the current PressurePartSize;
    //     otherwise, false.
    public unsafe bool Equals (PressurePartSize rhs)
    {
      // Null is never equal, and KeepAlive still runs before the early return.
      if ( rhs == null ) { GC.KeepAlive(this); return false;}
      if ( object.ReferenceEquals(this, rhs) ) return true;
      // The same native pointer short-circuits to true. Otherwise the native comparison decides.
      bool rvBool = ( GetImpObj() == rhs.GetImpObj() || AeccPressurePart.isEqual(GetImpObj(), rhs.GetImpObj()) );
			GC.KeepAlive(this);
      return rvBool;
    }
    //
    // Summary:
    //     Gets the hash code for this object.
    //
    // Returns:
    //     An int containing the hash code.
    public sealed override int GetHashCode ()
    {
      // Hashes on PartSizeGuid rather than on the native pointer that Equals checks first.
      int rvInt = PartSizeGuid.GetHashCode ();
      GC.KeepAlive(this); return rvInt;
    }

    // Gets a flag indicating whether a pressure part size is valid.
    //
    // Returns:
    //     The validity state of a pressure part size.
    public unsafe bool IsValid {
      get {
        // Only the valid native state counts; every other state reports false.
        bool rvBool = (AeccPressurePart.State.aeccDbPressurePartSizeStateValid == AeccPressurePart.getState (GetImpObj()));
        GC.KeepAlive (this); return rvBool;
      }
    }
    protected internal override unsafe void DeleteUnmanagedObject ()
    {
      AeccPressurePart* thisObject = GetImpObj ();
      // A null pointer skips teardown. The object is destroyed first, then its memory goes back to
      // the tree-container allocator with the byte count that must equal sizeof(AeccPressurePart).
      if (thisObject != null) {
        AeccPressurePart.destroy (thisObject);
        TreeContainerMem.delete ((void*)thisObject, 104ul); // sizeof(AeccPressurePart)=104
      }

      GC.KeepAlive (this);
    }

    // constructors
    internal PressurePartSize(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete)
    {
    }
    // methods
    internal unsafe AeccPressurePart* GetImpObj ()
    {
      AeccPressurePart* rvDbObj = (AeccPressurePart*)UnmanagedObject.ToPointer();
      GC.KeepAlive (this);
      return rvDbObj;
    }

    /// <summary>
    /// Unboxing needs the exact boxed type: a boxed int fails here and becomes an ArgumentException
    /// with the given message. A null value throws NullReferenceException instead.
    /// </summary>
    private double GetDoubleFromObj (object fromVal, string message)
    {
      double rvDouble = 0.0;
      try { rvDouble = (Double)fromVal; } 
			catch (InvalidCastException) { throw new System.ArgumentException(message); }
      return rvDouble;
    }
    private int GetIntFromObj (object fromVal, string message)
    {
      int rvInt = 0;
      try { rvInt = (Int32)fromVal; } 
			catch (InvalidCastException) { throw new System.ArgumentException(message); }
      return rvInt;
    }
    /// <summary>
    /// A null value casts to null without error. Only a non-string object raises ArgumentException.
    /// </summary>
    private string GetStringFromObj (object fromVal, string message)
    {
      string rvString = "";
      try { rvString = (String)fromVal; } 
			catch (InvalidCastException) { throw new System.ArgumentException(message); }
      return rvString;
    }
    private bool GetBoolFromObj (object fromVal, string message)
    {
      bool rvBool = false;
      try { rvBool = (Boolean)fromVal; } 
			catch (InvalidCastException) { throw new System.ArgumentException(message); }
      return rvBool;
    }
  }
}
