/*
 * Superelevation transition point codes, numbered 513 through 525 with no gaps and listed from
 * highest to lowest.
 */
namespace Autodesk.Civil.Land.DatabaseServices;

public enum SuperElevationTransitionPointType {
    SuperShoulderBreakOver = 525,
    SuperManual = 524,
    SuperReverseCrown = 523,
    SuperLowShoulderMatch = 522,
    SuperLevelCrown = 521,
    SuperEndAlignment = 520,
    SuperEndNormalCrown = 519,
    SuperEndNormalShoulder = 518,
    SuperEndFullSuper = 517,
    SuperBeginFullSuper = 516,
    SuperBeginNormalShoulder = 515,
    SuperBeginNormalCrown = 514,
    /// <summary>
    /// 513 is the lowest member, so each member here is at least 513.
    /// </summary>
    SuperBeginAlignment = 513,
}
