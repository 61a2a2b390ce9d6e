/*
 * Names the two positions a band set item can take, with Top as zero.
 */
namespace Autodesk.Civil.DatabaseServices.Styles;

public enum BandSetItemLocationType {
    Bottom = 1,
    Top = 0,
}
