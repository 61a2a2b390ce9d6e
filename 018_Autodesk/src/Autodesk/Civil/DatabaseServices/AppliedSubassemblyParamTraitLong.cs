/*
 * Binds an applied-subassembly parameter to integer values by passing the corridor, identity and
 * key name to the generic base and reporting the 32-bit integer parameter type.
 */
namespace Autodesk.Civil.DatabaseServices
{
    internal sealed class AppliedSubassemblyParamTraitLong : AppliedSubassemblyParamTrait<int>
    {
        unsafe internal AppliedSubassemblyParamTraitLong
        (
            BelretecDbCorridor*         pCorridor,
            AppliedSubassemblyIdentity* identity,
            AecRmCString* paramKeyName
        ) : base(pCorridor, identity, paramKeyName)
        { }

        /// <summary>
        /// Each call returns a new parameter object that wraps this trait.
        /// </summary>
        internal sealed override AppliedSubassemblyParam<int> MakeParam()
        {
            return new AppliedSubassemblyParam<int>(this);
        }

        protected sealed override BelretecParamType getParamType()
        {
            return BelretecParamType.aece_Int32;
        }
    }
}
