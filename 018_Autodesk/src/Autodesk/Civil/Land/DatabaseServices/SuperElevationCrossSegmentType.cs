/*
 * Cross slope segment codes for superelevation, four on each side for lane and shoulder.
 */
namespace Autodesk.Civil.Land.DatabaseServices;

public enum SuperElevationCrossSegmentType {
    /// <summary>
    /// Each right-side value is the matching left-side value plus 256, for example 259 against 3.
    /// </summary>
    SuperRightInLaneCrossSlope = 259,
    SuperRightInShoulderCrossSlope = 258,
    SuperRightOutLaneCrossSlope = 257,
    SuperRightOutShoulderCrossSlope = 256,
    SuperLeftInLaneCrossSlope = 3,
    SuperLeftInShoulderCrossSlope = 2,
    SuperLeftOutLaneCrossSlope = 1,
    SuperLeftOutShoulderCrossSlope = 0,
}
