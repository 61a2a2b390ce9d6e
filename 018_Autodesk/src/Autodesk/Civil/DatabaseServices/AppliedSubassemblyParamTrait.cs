using Autodesk.Civil.DatabaseServices.Native;
using Autodesk.Civil.DatabaseServices.Styles;

namespace Autodesk.Civil.DatabaseServices
{
  /// <summary>
  /// Base of the typed parameter traits of an applied subassembly: it keeps the corridor, the
  /// subassembly and the parameter's key name; each trait makes its own param and reports the native
  /// type of its values.
  /// </summary>
  internal abstract unsafe class AppliedSubassemblyParamTrait<T>
  {
    private AeccDbCorridor* m_pCorridor;
    private AppliedSubassemblyIdentity* m_identity;
    private AecRmCString* m_paramKeyName;

    internal AppliedSubassemblyParamTrait(AeccDbCorridor* pCorridor, AppliedSubassemblyIdentity* identity, AecRmCString* paramKeyName)
    {
      m_pCorridor = pCorridor;
      m_identity = identity;
      m_paramKeyName = paramKeyName;
    }

    internal abstract AppliedSubassemblyParam<T> MakeParam();

    protected abstract AeccParamType getParamType();
  }
}
