using System;
using System.Collections.Generic;

namespace Autodesk.Civil.DatabaseServices.Styles
{
  public sealed partial class PressurePartCatalog
  {
    //
    // Summary:
    //     Gets the part types of the domain that the catalog holds sizes of.
    public unsafe PressurePartType[] GetPartTypes(PressurePartDomainType domain)
    {
      int[] arrTypes = AeccPressurePartCatalog.getPartTypes(GetImpObj(), (int)domain);
      PressurePartType[] rvPartTypes = new PressurePartType[arrTypes.Length];
      for (int i = 0; i < arrTypes.Length; i++)
      {
        rvPartTypes[i] = (PressurePartType)arrTypes[i];
      }
      GC.KeepAlive (this); return rvPartTypes;
    }
    //
    // Summary:
    //     Gets the sizes of the part type. The catalog keeps the native sizes, so the wrappers
    //     don't delete them.
    public unsafe List<PressurePartSize> GetParts(PressurePartType partType)
    {
      List<PressurePartSize> rvPartsList = new List<PressurePartSize>();
      foreach (IntPtr size in AeccPressurePartCatalog.getParts(GetImpObj(), (int)partType))
      {
        rvPartsList.Add(new PressurePartSize(size, false));
      }
      GC.KeepAlive (this); return rvPartsList;
    }

    protected internal override unsafe void DeleteUnmanagedObject ()
    {
      AeccPressurePartCatalog* thisObject = GetImpObj ();
      if (thisObject != null) {
        AeccPressurePartCatalog.destroy (thisObject);
      }
      GC.KeepAlive (this);
    }
  }
}
