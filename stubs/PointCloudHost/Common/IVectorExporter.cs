// Stands in for the point-cloud host's codec API (AmberCore.IsdCodecAPI.Common): an exporter that
// a codec may hand to the host (the codecs here have none).
namespace AmberCore.IsdCodecAPI.Common
{
    public interface IVectorExporter
    {
    }
}
