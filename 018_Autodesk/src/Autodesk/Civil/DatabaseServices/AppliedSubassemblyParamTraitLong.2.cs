/*
 * Declares a fixed-size native struct and an integer parameter trait that reports the Long
 * parameter type and creates parameters bound to itself.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Size makes the struct occupy 760 bytes although only one 8-byte field is declared.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 760)]
[NativeCppClass]
internal struct AecPlanarGraph
{
	private long value;
}

namespace Autodesk.Civil.DatabaseServices
{
	internal sealed class AppliedSubassemblyParamTraitLong : AppliedSubassemblyParamTrait<int>
	{
		internal unsafe AppliedSubassemblyParamTraitLong(AeccDbCorridor* pCorridor, AppliedSubassemblyIdentity* identity, AecRmCString* paramKeyName) : base(pCorridor, identity, paramKeyName)
		{
		}
		internal sealed override AppliedSubassemblyParam<int> MakeParam()
		{
			// Passing this ties the new parameter to this trait's corridor, identity and key name.
			return new AppliedSubassemblyParam<int>(this);
		}
		protected sealed override AeccParamType getParamType()
		{
			return AeccParamType.Long;
		}
	}
}
