/*
 * Ties integer-typed applied subassembly parameters to a corridor: it builds parameter objects
 * over itself and reports kInt as the parameter type.
 */
namespace Autodesk.Civil.DatabaseServices
{
    internal sealed class AppliedSubassemblyParamTraitLong : AppliedSubassemblyParamTrait<int>
    {
        /// <summary>
        /// Passes the native corridor, identity and key-name pointers straight to the base without
        /// checks.
        /// </summary>
        internal unsafe AppliedSubassemblyParamTraitLong(AeccDbCorridor* pCorridor, AppliedSubassemblyIdentity* identity, AecRmCString* paramKeyName) : base(pCorridor, identity, paramKeyName)
        {
        }

        /// <summary>
        /// Each call returns a new parameter wrapping this trait.
        /// </summary>
        internal sealed override AppliedSubassemblyParam<int> MakeParam()
        {
            return new AppliedSubassemblyParam<int>(this);
        }

        protected sealed override AeccParamType getParamType()
        {
            return AeccParamType.kInt;
        }
    }
}
