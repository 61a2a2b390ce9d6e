/*
 * Builds a flat list of catalog part sizes for one domain by fetching the domain's part types and
 * collecting each type's sizes; GetImpObj gives the native catalog pointer behind the wrapper.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
  public sealed partial class PressurePartCatalog : DisposableWrapper
  {
    public List<PressurePartSize> GetParts(PressurePartDomainType domain)
    {
      // If the domain has no part types, the loop is skipped and an empty list is returned.
      PressurePartType[] arrPartTypes = GetPartTypes(domain);
      List<PressurePartSize> rvPartsList = new List<PressurePartSize>();
      for (int i = 0; i < arrPartTypes.Length; i++)
      {
        PressurePartType partType = arrPartTypes[i];
        // Sizes are appended in part-type order, and duplicates are kept.
        rvPartsList.AddRange(GetParts(partType));
      }
      
      GC.KeepAlive (this); return rvPartsList;
    }

    // constructors
    internal PressurePartCatalog(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete)
    {
    }

    internal unsafe AeccPressurePartCatalog* GetImpObj ()
    {
      AeccPressurePartCatalog* rvDbObj = (AeccPressurePartCatalog*)UnmanagedObject.ToPointer();
      GC.KeepAlive (this);
      return rvDbObj;
    }
  }
}
