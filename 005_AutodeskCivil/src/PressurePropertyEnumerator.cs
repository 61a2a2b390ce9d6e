using System;
using System.Collections;
using System.Collections.Generic;

using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.Internal;
using Autodesk.Civil.DatabaseServices;

/// <summary>
/// This class is of type IEnumerator for the properties of a pressure network part data.
/// </summary>
internal sealed class PressurePropertyEnumerator : IEnumerator<PressurePartProperty>
{
	// fields
	private PressureNetworkPartData m_pPartData;
	/// <summary>
	/// -1 means before the first entry. Current throws until MoveNext has been called.
	/// </summary>
	private int 			m_nIndex;
    private uint[]          m_PropertyIdArray;

	// constructors
    internal PressurePropertyEnumerator (PressureNetworkPartData pPartData)
    {
        m_pPartData = pPartData;
		m_nIndex = -1;
        // Initiate enumerator to start at first entry
        // The ids are read once here, so properties added or removed later are not seen by this
        // enumerator.
        m_PropertyIdArray = m_pPartData.GetAllPropertyIds();
        GC.KeepAlive (this);
    }

	// properties
	object System.Collections.IEnumerator.Current { get { return Current; } }
	/// <summary>
	/// The <c>Current</c> member returns the current PressurePartProperty object.
	/// </summary>
  public PressurePartProperty Current
    {
      get {
            // get index of the current enumerated entry
            int rvIndex = m_nIndex;
            if (rvIndex >= 0 && rvIndex < m_PropertyIdArray.Length) {
                // Return the property for the current id
                uint propertyId = m_PropertyIdArray[rvIndex];
                // The property is looked up by id each time Current is read.
                PressurePartProperty rvPressureProperty = m_pPartData.GetProperty(propertyId);
                GC.KeepAlive(this); return rvPressureProperty;
            } else {
                // index outside of valid bounds
                throw new System.InvalidOperationException();
            }
        }
    }

	// methods
	/// <summary>
	/// Generic function to iterate the next current entry of the collection.
	/// </summary>
	public bool MoveNext () {
        // The index keeps rising past the end. MoveNext then stays false and Current throws until
        // Reset is called.
        int rvIndex = ++m_nIndex;
        return (rvIndex < m_PropertyIdArray.Length);
	}
	/// <summary>
	/// Resets, invalidates the current index of the collection. After a call to Reset you must
	/// call MoveNext before calling Current.
	/// </summary>
	public void Reset () {
		m_nIndex=-1;
	}

    /// <summary>
    /// Nothing is held that needs releasing, so disposing does no work.
    /// </summary>
    protected void Dispose(bool disposing)
    {
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive (this);
    }
}
