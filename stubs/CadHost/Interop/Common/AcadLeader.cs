// Stand-in for the CAD host's COM interface of a leader (Autodesk.AutoCAD.Interop.Common.AcadLeader).
namespace Autodesk.AutoCAD.Interop.Common
{
    public interface AcadLeader
    {
        AcLeaderType Type { get; }
        AcDimArrowheadType ArrowheadType { get; }
    }
}
