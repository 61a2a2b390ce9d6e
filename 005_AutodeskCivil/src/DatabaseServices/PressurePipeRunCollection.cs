using System.Collections;
using System.Collections.Generic;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.Runtime;
using Autodesk.Civil.Internal;
using Autodesk.Civil.ApplicationServices;

namespace Autodesk.Civil.DatabaseServices
{
  public sealed partial class PressurePipeRunCollection : IEnumerable<PressurePipeRun>
  {
    // fields
    private unsafe AeccDbPressurePipeNetwork* m_network;

    // constructors
    internal unsafe PressurePipeRunCollection(AeccDbPressurePipeNetwork* dbNetwork)
    {
      // Keeps the raw native network pointer, so the collection is only usable while that network
      // is.
      m_network = dbNetwork;
    }

    // methods
    //
    // Summary:
    //     Removes the path at the specified index. The contained parts will be removed
    //     or not together with the path depending on the removeParts parameter, the path
    //     also get removed or not depending on the removePath parameter
    //
    // Parameters:
    //   removeParts:
    //     true if the contained parts of the path should be removed as well.
    //   removePath:
    //     true if the path self should be removed as well.
    public void RemoveAt (int index, bool removeParts, bool removePath)
    {
      // Resolves the index to a run through the indexer, then removes by run, so every removal
      // shares one path.
      PressurePipeRun pipeRun = this[index];
      this.Remove (pipeRun, removeParts, removePath);
    }
    //
    // Summary:
    //     Removes the path. The removal will be specified by the completely parameter.
    //     If the parameter is false the contained parts will be preserved as standalone
    //     parts in the network. Else the parts will be removed or not together with the
    //     path depending on the removeParts parameter.
    //
    // Parameters:
    //   completely:
    //     If false the contained parts will be preserved as standalone parts in the
    //     network. Else the parts will be removed or not together with the path depending
    //     on the removeParts parameter.
    //   removeParts:
    //     true if the contained parts of the path should be removed as well.
    public void Remove (PressurePipeRun pipeRun, bool completely)
    {
      // completely feeds both flags: true acts like Remove(run, true, true) and false like
      // Remove(run, false, false).
      this.Remove(pipeRun, completely, completely);
    }
    //
    // Summary:
    //     Removes the path at the specified index. The removal will be specified by the
    //     completely parameter. If the parameter is false the contained parts will be
    //     preserved as standalone parts in the network. Else the parts will be removed
    //     or not together with the path depending on the removeParts parameter.
    //
    // Parameters:
    //   completely:
    //     If false the contained parts will be preserved as standalone parts in the
    //     network. Else the parts will be removed or not together with the path depending
    //     on the removeParts parameter.
    //   removeParts:
    //     true if the contained parts of the path should be removed as well.
    public void RemoveAt (int index, bool completely)
    {
      PressurePipeRun pipeRun = this[index];
      // The same flag mapping as Remove(run, completely), applied after resolving the index.
      this.Remove (pipeRun, completely, completely);
    }

    // interface IEnumerable : IEnumerable
    //
    // Summary:
    //     Gets the enumerator for the object.
    //
    // Returns:
    //     An IEnumerator object.
    public IEnumerator<PressurePipeRun> GetEnumerator()
    {
      // Each call makes a new enumerator, which records the run count at that moment.
      return new CollectionPressurePipeRuns(this);
    }

    #region IEnumerable Members
    // interface IEnumerable : IEnumerable
    //
    // Summary:
    //     Gets the enumerator for the object.
    //
    // Returns:
    //     An System.Collections.IEnumerator object.
    public IEnumerator GetObjectEnumerator()
    {
      return this.GetEnumerator();
    }
    /// <summary>
    /// Non-generic enumeration is routed into the generic enumerator.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator()
    {
      return this.GetObjectEnumerator();
    }
    #endregion
  }
}
