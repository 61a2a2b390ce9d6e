/*
 * Internal codes for kinds of subentity extension, numbered 1 to 10; no member has value zero.
 */
namespace Autodesk.Civil.Land.DatabaseServices;

internal enum SubEntityExtensionType {
    Arc = 2,
    Spiral = 1,
    GroupArc2 = 10,
    GroupSpiral4 = 9,
    GroupSpiral3 = 8,
    GroupTangent = 7,
    GroupArc = 6,
    GroupSpiral2 = 5,
    GroupSpiral1 = 4,
    Tangent = 3,
}
