/*
 * Keeps a raw pointer to a native pressure block part, set once by the constructor; the class
 * never frees or checks it.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.Settings;

namespace Autodesk.Civil.DatabaseServices {
  internal sealed class PressureBlockPartConnector {
    // fields
    private unsafe AeccDbPressureBlockPart* m_blockPart;

    // constructors
    internal unsafe PressureBlockPartConnector(AeccDbPressureBlockPart* blockPart) {
      m_blockPart = blockPart;
    }
  }
}
