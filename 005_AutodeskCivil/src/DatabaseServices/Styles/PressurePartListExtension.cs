using System;
using System.Collections.Generic;

namespace Autodesk.Civil.DatabaseServices.Styles
{
  /// <summary>
  /// The members of a pressure parts list that hand out this library's part sizes: the list keeps
  /// its sizes in a native catalog, which the catalog wrapper reads without taking it over.
  /// </summary>
  public static class PressurePartListExtension
  {
    //
    // Summary:
    //     Gets the sizes of the parts list in the domain.
    public static unsafe List<PressurePartSize> GetParts(this PressurePartList partList, PressurePartDomainType domain)
    {
      PressurePartCatalog catalog = new PressurePartCatalog((IntPtr)partList.GetCatalog(), false);
      List<PressurePartSize> rvPartsList = catalog.GetParts(domain);
      GC.KeepAlive (partList); return rvPartsList;
    }
  }
}
