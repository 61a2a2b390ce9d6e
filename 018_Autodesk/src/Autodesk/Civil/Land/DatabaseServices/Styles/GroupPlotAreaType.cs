/*
 * Plot area choices for a group: All is zero, Page is one.
 */
namespace Autodesk.Civil.Land.DatabaseServices.Styles;

public enum GroupPlotAreaType {
    Page = 1,
    All = 0,
}
