// Stand-in for the civil layer's native superelevation data element (AeccSuperElevationDataElement):
// a station, its transition point type, the curve smoothing length and the eight cross slopes.
namespace Autodesk.Civil
{
    public unsafe struct AeccSuperElevationDataElement
    {
        /// The same values as Autodesk.Civil.Land.DatabaseServices.SuperElevationCrossSegmentType.
        public enum CrossSegmenttype
        {
            LeftOutShoulder = 0, LeftOutLane = 1, LeftInShoulder = 2, LeftInLane = 3,
            RightOutShoulder = 256, RightOutLane = 257, RightInShoulder = 258, RightInLane = 259,
        }

        /// The same values as Autodesk.Civil.Land.DatabaseServices.SuperElevationTransitionPointType.
        public enum TransitionPointType
        {
            BeginAlignment = 513, BeginNormalCrown, BeginNormalShoulder, BeginFullSuper, EndFullSuper,
            EndNormalShoulder, EndNormalCrown, EndAlignment, LevelCrown, LowShoulderMatch, ReverseCrown,
            Manual, ShoulderBreakOver,
        }

        public double rawStation;
        public double smoothingLength;
        public TransitionPointType pointType;
        public fixed double crossSlopes[8];

        /// Left segments take slots 0 to 3, right ones (bit 8 set) 4 to 7; -1 for any other value.
        internal static int Slot(CrossSegmenttype type)
        {
            int value = (int)type;
            int low = value & 0xFF;
            if (low > 3 || (value & ~0x1FF) != 0)
                return -1;
            return low + ((value & 0x100) != 0 ? 4 : 0);
        }
    }
}
