// Stand-in for the civil layer's native calls on an alignment's superelevation data
// (Autodesk.Civil.Runtime.NativeMethods): they read and write the native structs that
// AeccDbAlignment.create lays out.
using System;

namespace Autodesk.Civil.Runtime
{
    public static unsafe class NativeMethods
    {
        public static void* GetSuperElevationData(void* alignment)
        {
            return &((AeccDbAlignment*)alignment)->superElevation;
        }

        public static AeccSuperElevationDataElement* GetSuperElevationDataElement(void* alignment, int index)
        {
            AeccSuperElevationData* data = &((AeccDbAlignment*)alignment)->superElevation;
            if (index < 0 || index >= data->count)
                throw new ArgumentOutOfRangeException(nameof(index));
            return data->elements + index;
        }

        /// False for a segment that isn't one of the eight, or a slope that isn't a number.
        public static bool SetCrossSlope(void* element, AeccSuperElevationDataElement.CrossSegmenttype type, double newValue)
        {
            int slot = AeccSuperElevationDataElement.Slot(type);
            if (slot < 0 || double.IsNaN(newValue) || double.IsInfinity(newValue))
                return false;
            ((AeccSuperElevationDataElement*)element)->crossSlopes[slot] = newValue;
            return true;
        }

        public static double GetCrossSlope(void* element, AeccSuperElevationDataElement.CrossSegmenttype type)
        {
            int slot = AeccSuperElevationDataElement.Slot(type);
            if (slot < 0)
                throw new ArgumentException(nameof(type));
            return ((AeccSuperElevationDataElement*)element)->crossSlopes[slot];
        }

        public static double GetCurveSmoothingLength(void* element) => ((AeccSuperElevationDataElement*)element)->smoothingLength;

        public static void SetCurveSmoothingLength(void* element, double value) => ((AeccSuperElevationDataElement*)element)->smoothingLength = value;

        public static AeccSuperElevationDataElement.TransitionPointType GetPointType(void* element) => ((AeccSuperElevationDataElement*)element)->pointType;

        public static void SetPointType(void* element, AeccSuperElevationDataElement.TransitionPointType value) => ((AeccSuperElevationDataElement*)element)->pointType = value;

        public static double GetRawStation(void* element) => ((AeccSuperElevationDataElement*)element)->rawStation;

        public static void SetRawStation(void* element, double value) => ((AeccSuperElevationDataElement*)element)->rawStation = value;
    }
}
