/*
 * Defines the leader styles and arrowhead kinds as enums. Both start at 0 and count up by one, so
 * each member's integer is its position in the list; inserting or reordering members shifts every
 * later value.
 */
using Autodesk.Aec.PropertyManagement;
using Autodesk.Aec.PropertyManagement.CustomPropertyProviders;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders.Leader
{
    public enum LeaderType
    {
        LineNoArrow = 0,
        SplineNoArrow,
        LineWithArrow,
        SplineWithArrow
    }

    public enum ArrowheadType
    {
        ArrowDefault = 0,
        ArrowClosedBlank,
        ArrowClosed,
        ArrowDot,
        ArrowArchTick,
        ArrowOblique,
        ArrowOpen,
        ArrowOrigin,
        ArrowOrigin2,
        ArrowOpen90,
        ArrowOpen30,
        ArrowDotSmall,
        ArrowDotBlank,
        ArrowSmall,
        ArrowBoxBlank,
        ArrowBoxFilled,
        ArrowDatumBlank,
        ArrowDatumFilled,
        ArrowIntegral,
        ArrowNone,
        ArrowUserDefined
    }
}
