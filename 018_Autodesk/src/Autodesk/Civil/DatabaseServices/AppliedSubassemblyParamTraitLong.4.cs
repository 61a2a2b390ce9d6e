/*
 * Specializes the generic applied-subassembly parameter trait for int values: the constructor
 * hands the corridor, identity and key pointers to the base, and the integer parameter type is
 * reported.
 */
using Autodesk.BELRETEC.Interop.Land;
using Autodesk.BELRETEC.Interop.UiLand;
using Autodesk.AutoCAD.Runtime;
namespace Autodesk.Civil.DatabaseServices
{    
    internal sealed class AppliedSubassemblyParamTraitLong : AppliedSubassemblyParamTrait<int>
    {
        unsafe internal AppliedSubassemblyParamTraitLong(BelretecDbCorridor* pCorridor, AppliedSubassemblyIdentity* identity, AecRmCString* paramKeyName)
       : base(pCorridor, identity, paramKeyName)
        {
        }

        internal sealed override AppliedSubassemblyParam<int> MakeParam()
        {
            // Each call creates a new parameter object that holds a reference back to this trait.
            return new AppliedSubassemblyParam<int>(this);
        }

        protected sealed override BelretecParamType getParamType()
        {
            return BelretecParamType.kIntegerParams;
        }
        
    }
}
