using System;
using System.Collections;
using System.Collections.Generic;
using Autodesk.Civil.Runtime;

namespace Autodesk.Civil.Land.DatabaseServices.Imp
{
  /// <summary>
  /// Enumerator over the elements of an alignment's superelevation data. Each element wraps the
  /// native element in place, so a change through it changes the alignment's data.
  /// </summary>
  internal sealed class SuperElevationDataEnumerator : IEnumerator<SuperElevationDataElement>
  {
    private SuperElevationData m_data;
    private int m_nIndex;

    internal SuperElevationDataEnumerator(SuperElevationData data)
    {
      m_data = data;
      m_nIndex = -1;
    }

    object IEnumerator.Current { get { return Current; } }

    public unsafe SuperElevationDataElement Current
    {
      get {
        if (m_nIndex >= 0 && m_nIndex < m_data.Count) {
          return new SuperElevationDataElement(NativeMethods.GetSuperElevationDataElement(m_data.GetImpObj(), m_nIndex), false);
        }
        // index outside of valid bounds
        throw new InvalidOperationException();
      }
    }

    public bool MoveNext()
    {
      return (++m_nIndex < m_data.Count);
    }

    public void Reset()
    {
      m_nIndex = -1;
    }

    public void Dispose()
    {
    }
  }
}
