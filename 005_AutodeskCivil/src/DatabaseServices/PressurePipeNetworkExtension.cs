using System;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices.Styles;

namespace Autodesk.Civil.DatabaseServices
{
  /// <summary>
  /// The members of a pressure pipe network that take this library's part sizes.
  /// </summary>
  public static class PressurePipeNetworkExtension
  {
    //
    // Summary:
    //     Adds a straight pipe of the size along the line.
    //
    // Returns:
    //     The ObjectId of the new pipe.
    public static unsafe ObjectId AddLinePipe(this PressurePipeNetwork network, LineSegment3d line, PressurePartSize partSize)
    {
      ObjectId rvPipeId = network.AddLinePipe(line, partSize.GetImpObj());
      GC.KeepAlive (partSize); return rvPipeId;
    }
  }
}
