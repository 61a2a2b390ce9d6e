using System;

using Autodesk.Civil.Runtime;

namespace Autodesk.Civil.DatabaseServices
{
  public partial class PressureNetworkPartData
  {
    /// <summary>
    /// The ids of every property the part holds, in the part's own order.
    /// </summary>
    internal unsafe uint[] GetAllPropertyIds ()
    {
      uint[] rvIds = AeccDbPressurePart.getAttributeIds(GetImpObj());
      GC.KeepAlive (this);
      return rvIds;
    }

    /// <summary>
    /// The property of the given id; its value is read through the part when asked for.
    /// </summary>
    internal PressurePartProperty GetProperty (uint id)
    {
      PressurePartProperty rvProperty = new PressurePartProperty(new CivilAttribute(id), m_owner);
      GC.KeepAlive (this);
      return rvProperty;
    }
  }
}
