using System;

namespace Autodesk.Civil.DatabaseServices.Styles
{
  public sealed partial class PressurePartSize
  {
    //
    // Summary:
    //     Gets the catalog guid of the size.
    public unsafe string PartSizeGuid {
      get { string rvString = AeccPressurePart.getGuid(GetImpObj()); GC.KeepAlive(this); return rvString; }
    }
    //
    // Summary:
    //     Gets the value of a property of the size, or null where the size has none.
    public unsafe object GetProperty (PressurePartContextType contextType)
    {
      object rvVal = AeccPressurePart.getProperty(GetImpObj(), (int)contextType);
      GC.KeepAlive(this); return rvVal;
    }
  }
}
