// Stand-in for the CAD host's architecture layer: small enums of Autodesk.Aec.Arch.DatabaseServices.
namespace Autodesk.Aec.Arch.DatabaseServices
{
    /// <summary>The shape of a mass element.</summary>
    public enum ShapeType
    {
        Box,
        Extrusion,
        Revolve
    }
}
