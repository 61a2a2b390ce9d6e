/*
 * Managed wrapper for alignment PI labels, tied to the native class named in the Wrapper
 * attribute.
 */
namespace Autodesk.Civil.Land.DatabaseServices;

[Autodesk.AutoCAD.Runtime.Wrapper("AeccDbAlignmentPILabeling")]
public class AlignmentPILabelGroup : AlignmentLabelGroup {
    /// <summary>
    /// Only code in this assembly can construct it; both arguments go unchanged to the base.
    /// </summary>
    internal AlignmentPILabelGroup(nint unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete) {
    }
}
