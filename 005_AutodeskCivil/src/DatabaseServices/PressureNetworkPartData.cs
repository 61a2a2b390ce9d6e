using System;
using System.Collections;
using System.Collections.Generic;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

using Autodesk.Civil.Runtime;
using Autodesk.Civil.ApplicationServices;

namespace Autodesk.Civil.DatabaseServices
{
  /// <summary>
  /// Enumerable view of a pressure part's properties. Each enumerator takes the part's property ids
  /// when it is created.
  /// </summary>
  public partial class PressureNetworkPartData : IEnumerable<PressurePartProperty>
  {
    // fields
    private PressurePart m_owner;

    // constructors
    internal PressureNetworkPartData (PressurePart pPart)
    {
      m_owner = pPart;
    }

    // properties
    //
    // Summary:
    //     The network part for this data.
    //
    // Returns:
    //     A PressurePart object containing the network part.
    public PressurePart Parent {
      get { return m_owner;}
    }

    // methods
    //
    // Summary:
    //     Gets an enumerator that can be used to iterate through the PressureNetworkPartData
    //     object.
    //
    // Returns:
    //     An IEnumerator object over the part properties.
    public virtual IEnumerator<PressurePartProperty> GetEnumerator ()
    {
      // Every call makes a new enumerator, so separate loops over the same data never share a
      // position.
      return new PressurePropertyEnumerator(this);
    }

    // interface IEnumerable : IEnumerable
    //
    // Summary:
    //     Gets the enumerator for the object.
    //
    // Returns:
    //     An System.Collections.IEnumerator object.
    public virtual IEnumerator GetObjectEnumerator ()
    {
      return this.GetEnumerator ();
    }

    #region IEnumerable Members
    /// <summary>
    /// The non-generic path goes through GetObjectEnumerator and then the virtual GetEnumerator, so
    /// overriding GetEnumerator changes both paths.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator ()
    {
      return this.GetObjectEnumerator();
    }
    #endregion

    /// <summary>
    /// Returns the owner's native part; it is only usable while the owner is.
    /// </summary>
    private unsafe AeccDbPressurePart* GetImpObj ()
    {
      AeccDbPressurePart* rvDbObj = m_owner.GetImpObj();
      GC.KeepAlive (this);
      return rvDbObj;
    }
  }
}
