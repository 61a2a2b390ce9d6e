/*
 * Describes the Topcon format to the codec API: it reports a fixed name and format type, creates a
 * new BelretecTopconVectorImport on every Importer read and returns null for Exporter.
 */
using System;

using AmberCore.IsdCodecAPI.Common;
using System.Runtime.InteropServices;

namespace ValnoFen
{
    public class BelretecTopconVectorCodec : IVectorCodec, IDisposable
    {
        public BelretecTopconVectorCodec()
        {

        }

        public virtual string Name { get { return "BelretecTopconVectorCodec"; } }
        public virtual string FormatType { get { return "TopconFile"; } }
        public virtual IVectorImporter Importer { get { return new BelretecTopconVectorImport(); } }
        public virtual IVectorExporter Exporter { get { return null; } }

        /// <summary>
        /// No resources are held here, so both dispose paths do nothing.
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
