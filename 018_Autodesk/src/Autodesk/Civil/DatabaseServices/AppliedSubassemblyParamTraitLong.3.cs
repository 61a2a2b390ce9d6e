/*
 * Ties an applied subassembly parameter of native long type to managed int values. The trait
 * builds int-valued parameters bound to itself and reports ParamTypeLong.
 */
using System.Runtime.CompilerServices;

namespace Autodesk.Civil.DatabaseServices
{
    internal sealed class AppliedSubassemblyParamTraitLong : AppliedSubassemblyParamTrait<int>
    {
    
        unsafe internal AppliedSubassemblyParamTraitLong(AeccDbCorridor* pCorridor, AppliedSubassemblyIdentity* identity, AecRmCString* paramKeyName)
            : base(pCorridor, identity, paramKeyName)
        {
        }

       
        ///<exclude />
        internal sealed override AppliedSubassemblyParam<int> MakeParam()
        {
          return new AppliedSubassemblyParam<int>( this ) ;
        }

        ///<exclude />
        protected sealed override AeccParamType getParamType()
        {
            // The reported native type is long, even though the managed value type is int.
            return AeccParamType.ParamTypeLong;
        }
    }
}
