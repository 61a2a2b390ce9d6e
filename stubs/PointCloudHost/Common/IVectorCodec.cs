// Stands in for the point-cloud host's codec API (AmberCore.IsdCodecAPI.Common): the codec entry
// that the host finds in a codec assembly.
namespace AmberCore.IsdCodecAPI.Common
{
    public interface IVectorCodec
    {
        string Name { get; }
        string FormatType { get; }
        IVectorImporter Importer { get; }
        IVectorExporter Exporter { get; }
    }
}
