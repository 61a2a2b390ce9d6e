/*
 * Enumerates a PressurePipeRunCollection by position: the index starts at -1, MoveNext steps it
 * forward, and Current reads the run at that index through the collection's indexer. The count is
 * read once at construction, so later changes to the collection do not change how many positions
 * are visited.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Autodesk.Civil.DatabaseServices;

namespace Autodesk.Civil
{
  //
  // Summary:
  //     Enumerator over the pipe runs of a pressure pipe run collection.
  internal sealed class CollectionPressurePipeRuns : IEnumerator<PressurePipeRun>
  {
    // fields
    private int m_nIndex;
    private PressurePipeRunCollection m_pCollection;
    private int m_CachedCount;

    // constructors
    internal CollectionPressurePipeRuns (PressurePipeRunCollection pCollection)
    {
      m_nIndex = -1;
      m_pCollection = pCollection;
      m_CachedCount = pCollection.Count;
      if (null == pCollection) {
        throw new System.ArgumentNullException();
      }
      GC.KeepAlive (this);
    }

    // properties
    object System.Collections.IEnumerator.Current { get { return Current; } }

    public PressurePipeRun Current
    {
      get {
        int rvIndex = m_nIndex;
        // Index -1 (before the first MoveNext) or any index at or past the cached count throws.
        if (rvIndex >= 0 && rvIndex < m_CachedCount) {
          PressurePipeRun rvPipeRun = m_pCollection[rvIndex];
          GC.KeepAlive(this); return rvPipeRun;
        }
        // index outside of valid bounds
        throw new System.InvalidOperationException();
      }
    }

    // methods
    public bool MoveNext ()
    {
      // With a cached count of 2, successive calls return true, true, then false.
      int rvIndex = ++m_nIndex;
      return (rvIndex < m_CachedCount);
    }

    public void Reset ()
    {
      m_nIndex = -1;
    }

    protected void Dispose (bool disposing)
    {
    }

    public void Dispose ()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
      GC.KeepAlive (this);
    }
  }
}
