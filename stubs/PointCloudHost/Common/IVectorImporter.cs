// Stands in for the point-cloud host's codec API (AmberCore.IsdCodecAPI.Common): an importer that
// a codec hands to the host, with only the members that the codecs implement.
using System;

namespace AmberCore.IsdCodecAPI.Common
{
    public interface IVectorImporter : IDisposable
    {
        void Close();
    }
}
