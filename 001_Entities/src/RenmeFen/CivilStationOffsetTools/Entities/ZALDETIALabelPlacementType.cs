/*
 * Names four label placement choices.
 */
using _Autodesk = global::Autodesk;
using _AutoCAD = global::Autodesk.AutoCAD;
using _DatabaseServices = global::Autodesk.AutoCAD.DatabaseServices;

namespace RenmeFen.CivilStationOffsetTools.Entities
{
  /// <summary>
  /// No values are assigned, so the members number 0 to 3 in declaration order, and reordering them
  /// changes any stored numbers.
  /// </summary>
  public enum ZALDETIALabelPlacementType
  {

    AlongPlacementLine,

    AtSelectObject,

    OffsetFromPlacementObject,

    AlongNewVectorLine,

  }
}
