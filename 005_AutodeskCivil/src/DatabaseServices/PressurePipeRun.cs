using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.Internal;
using Autodesk.Civil.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
  public sealed partial class PressurePipeRun
  {
    // fields
    private unsafe AeccDbPressurePipeNetwork* m_network;
      
    /// <summary>
    /// The alignment the run's path follows, returned exactly as stored.
    /// </summary>
    private ObjectId m_pathAlignmentId;

    // properties
    //
    // Summary:
    //     Gets an alignment id.
    //
    // Returns:
    //     An ObjectId containing the alignment id.
    public ObjectId AlignmentId {
      get { return m_pathAlignmentId; }
    }

    // methods
    //
    // Summary:
    //     Resets the reference profile to null. This will cause the reference profile
    //     to be regenerated.
    public void ResetReferenceProfile()
    {
      // cleanup reference profile
      cleanReferenceProfile();
    }
  }
}
