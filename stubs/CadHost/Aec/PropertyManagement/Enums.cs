// Stand-in for the CAD host's property-management framework: how two values of a property are
// compared (PropertyUtilities.valuesAreEqual).
namespace Autodesk.Aec.PropertyManagement
{
    public enum CompareType
    {
        /// <summary>Equal values, compared member by member where the value type has no equality.</summary>
        CompareDummy,
        CT_EQUAL_COMPARE = CompareDummy,
        EXACT = CompareDummy,
        Custom = CompareDummy,
        /// <summary>Collections compared item by item, in order.</summary>
        Iterable,
        /// <summary>Angles in radians that differ by a multiple of pi count as equal.</summary>
        CT_PLUS_ONE_HUN_EIGHTY_COMPARE,
        /// <summary>Texts compared as they read, case sensitive.</summary>
        EditableText,
        Boolean
    }
}
