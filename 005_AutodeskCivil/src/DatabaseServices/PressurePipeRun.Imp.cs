using System;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.Internal;

namespace Autodesk.Civil.DatabaseServices
{
  public sealed partial class PressurePipeRun
  {
    // constructors
    internal unsafe PressurePipeRun(AeccDbPressurePipeNetwork* network, ObjectId pathAlignmentId)
    {
      m_network = network;
      m_pathAlignmentId = pathAlignmentId;
    }

    // methods
    /// <summary>
    /// The native network the run belongs to; a run collection takes only runs of its own network.
    /// </summary>
    internal unsafe AeccDbPressurePipeNetwork* GetNetwork ()
    {
      AeccDbPressurePipeNetwork* rvNetwork = m_network;
      GC.KeepAlive (this);
      return rvNetwork;
    }

    private unsafe void cleanReferenceProfile ()
    {
      AeccDbPressurePipeNetwork.resetReferenceProfile(m_network, m_pathAlignmentId);
      GC.KeepAlive (this);
    }
  }
}
