/*
 * Wraps one native super elevation data element and sends each property get and set, and the
 * cross-slope setter, straight to native calls on the wrapped pointer. Managed enum values are
 * cast to the native enum types by number, so the two enums must keep matching values.
 */
using System;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.Runtime;

namespace Autodesk.Civil.Land.DatabaseServices
{
	[Wrapper("AeccSuperElevationDataElement")]
	public sealed class SuperElevationDataElement : ManagedObject
	{
		internal unsafe SuperElevationDataElement(AeccSuperElevationDataElement* unmanagedPointer, bool autoDelete)
			: base((IntPtr)unmanagedPointer, autoDelete)
		{
		}

		public unsafe void SetSegmentCrossSlope(SuperElevationCrossSegmentType type, double newValue)
		{
			// The native call's return value goes to Checker.CheckArg rather than being discarded.
			Checker.CheckArg(NativeMethods.SetCrossSlope(GetImpObj(), (AeccSuperElevationDataElement.CrossSegmenttype)type, newValue));
		}

		public unsafe double SmoothingCurveLength
		{
			get
			{
				return NativeMethods.GetCurveSmoothingLength(GetImpObj());
			}
			set
			{
				// Accepts 0 through 1e24 inclusive, so 0 passes and -1 fails. The check runs
				// before the native setter is called.
				Checker.CheckArgRange((0.0 <= value) && (value <= 1e+24));
				NativeMethods.SetCurveSmoothingLength(GetImpObj(), value);
			}
		}

		public unsafe SuperElevationTransitionPointType TransitionPointType
		{
			get
			{
				return (SuperElevationTransitionPointType)NativeMethods.GetPointType(GetImpObj());
			}
			set
			{
				NativeMethods.SetPointType(GetImpObj(), (AeccSuperElevationDataElement.TransitionPointType)value);
			}
		}

		public unsafe double RawStation
		{
			get
			{
				return NativeMethods.GetRawStation(GetImpObj());
			}
			set
			{
				// Unlike SmoothingCurveLength, no range check is made here.
				NativeMethods.SetRawStation(GetImpObj(), value);
			}
		}
	}
}
