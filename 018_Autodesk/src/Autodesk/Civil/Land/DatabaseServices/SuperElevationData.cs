/*
 * Wraps a native alignment pointer as an enumerable collection of super elevation elements. Count
 * reads an integer straight from native memory, and both enumeration paths end in an enumerator
 * built over this wrapper.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.Runtime;

namespace Autodesk.Civil.Land.DatabaseServices
{
  /// <summary>
  /// SuperElevationData is the data container for alignment super
  /// elevation.
  /// </summary>
  public sealed class SuperElevationData : ManagedObject, IEnumerable<SuperElevationDataElement> 
  {

    #region Public Properties
    public unsafe int Count
    {
      get
      {
        // Reads a 32-bit integer at byte offset 4 + 24 = 28 into the native block returned for the
        // wrapped pointer.
        return *(int*)((byte*)NativeMethods.GetSuperElevationData(GetImpObj()) + 4 + 24);
      }
    }
    #endregion

    #region Public methods
    public IEnumerator<SuperElevationDataElement> GetEnumerator()
    {
      return new Imp.SuperElevationDataEnumerator(this);
    }
    #endregion

    #region Non-Public Methods

    public IEnumerator GetObjectEnumerator()
    {
      return this.GetEnumerator();
    }

    /// <summary>
    /// The non-generic path goes through GetObjectEnumerator, which goes to the generic enumerator.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetObjectEnumerator();
    }
    #endregion

    #region Internal Constructors
    /// <summary>
    /// Passes false as the second base argument, which the element class's constructor names
    /// autoDelete, so this wrapper is not set to delete the alignment.
    /// </summary>
    internal unsafe SuperElevationData(AeccDbAlignment* unmanagedPointer)
      : base((IntPtr)unmanagedPointer, false)
    {
    }
    #endregion
  }
}
