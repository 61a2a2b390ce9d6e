/*
 * Describes the point-file format to the codec API: it reports a fixed name and format type,
 * creates a new PointFileImport on every Importer read and returns null for Exporter.
 */
using System;

using AmberCore.IsdCodecAPI.Common;
using System.Runtime.InteropServices;

namespace TormeLor
{
    public class PointFileCodec : IVectorCodec, IDisposable
    {
        public PointFileCodec()
        {
            
        }

        public virtual string Name { get { return "PointFileCodec"; } }
        public virtual string FormatType { get { return "BelretecPointFile"; } }
        public virtual IVectorImporter Importer { get { return new PointFileImport(); } }
        public virtual IVectorExporter Exporter { get { return null; } }

        /// <summary>
        /// No resources are held, so disposal has nothing to release.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        { 
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
