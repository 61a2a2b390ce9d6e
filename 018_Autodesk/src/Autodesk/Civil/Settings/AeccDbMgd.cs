/*
 * Defines an integer-backed choice for how LandXML break lines are imported, and a sealed trait
 * that specializes applied subassembly parameters to 32-bit integers. The constructor passes the
 * native corridor, identity and key-name pointers to the base trait unchanged, MakeParam builds an
 * Int32 parameter from this trait, and getParamType reports the Long parameter kind.
 */
namespace Autodesk.Civil.Settings
{
/// <summary>
/// Members take implicit values from declaration order, so PolyLine is 0 and FeatureLine is 1.
/// </summary>
public enum LandXMLBreakLinesImportType : int
{
PolyLine,
FeatureLine,
}
}

namespace Autodesk.Civil.DatabaseServices
{
using System;
using System.Windows.Forms;
using Autodesk.Civil.Settings;

using Autodesk.AutoCAD.BoundaryRepresentation;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.Runtime;
using Autodesk.Civil.ApplicationServices;
internal sealed unsafe class AppliedSubassemblyParamTraitLong : global::Autodesk.Civil.DatabaseServices.AppliedSubassemblyParamTrait<System.Int32>
{
internal AppliedSubassemblyParamTraitLong(global::Autodesk.Civil.DatabaseServices.Native.AeccDbCorridor* pCorridor, global::Autodesk.Civil.DatabaseServices.Native.AppliedSubassemblyIdentity* identity, global::Autodesk.Civil.AecRmCString* paramKeyName) : base(pCorridor, identity, paramKeyName)
{
}

internal sealed override global::Autodesk.Civil.DatabaseServices.AppliedSubassemblyParam<System.Int32> MakeParam()
{
return (new global::Autodesk.Civil.DatabaseServices.AppliedSubassemblyParam<System.Int32>(this));
}

/// <summary>
/// Pairs the managed Int32 type argument with the Long parameter kind.
/// </summary>
protected sealed override global::Autodesk.Civil.DatabaseServices.Styles.AeccParamType getParamType()
{
return global::Autodesk.Civil.DatabaseServices.Styles.AeccParamType.Long;
}
}
}
