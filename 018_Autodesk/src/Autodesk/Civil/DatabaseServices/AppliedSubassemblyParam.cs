namespace Autodesk.Civil.DatabaseServices
{
  /// <summary>
  /// A parameter of an applied subassembly, bound to the trait that made it.
  /// </summary>
  internal sealed class AppliedSubassemblyParam<T>
  {
    private AppliedSubassemblyParamTrait<T> m_trait;

    internal AppliedSubassemblyParam(AppliedSubassemblyParamTrait<T> trait)
    {
      m_trait = trait;
    }
  }
}
