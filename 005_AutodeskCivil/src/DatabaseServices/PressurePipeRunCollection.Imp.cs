using System;

using Autodesk.Civil.Internal;
using Autodesk.Civil.Runtime;

namespace Autodesk.Civil.DatabaseServices
{
  public sealed partial class PressurePipeRunCollection
  {
    // properties
    //
    // Summary:
    //     Gets the number of pipe runs in the network.
    public unsafe int Count {
      get { int rvInt = AeccDbPressurePipeNetwork.getPipeRunCount(m_network); GC.KeepAlive(this); return rvInt; }
    }
    //
    // Summary:
    //     Gets the pipe run at the specified index.
    public unsafe PressurePipeRun this[int index] {
      get {
        if (index < 0 || index >= Count) {
          throw new ArgumentOutOfRangeException("index");
        }
        PressurePipeRun rvPipeRun = new PressurePipeRun(m_network, AeccDbPressurePipeNetwork.getPipeRunAlignmentId(m_network, index));
        GC.KeepAlive(this); return rvPipeRun;
      }
    }

    // methods
    //
    // Summary:
    //     Removes the path. The contained parts will be removed or not together with the path
    //     depending on the removeParts parameter, the path also get removed or not depending on
    //     the removePath parameter.
    public unsafe void Remove (PressurePipeRun pipeRun, bool removeParts, bool removePath)
    {
      if (null == pipeRun) {
        throw new ArgumentNullException("pipeRun");
      }
      // Only a run of this collection's network can be removed from it.
      Checker.CheckArg(pipeRun.GetNetwork() == m_network);
      Checker.CheckArg(AeccDbPressurePipeNetwork.removePipeRun(m_network, pipeRun.AlignmentId, removeParts, removePath));
      GC.KeepAlive(this);
    }
  }
}
