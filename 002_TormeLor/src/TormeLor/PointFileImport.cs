/*
 * Part of the point-file importer, holding a native TormeLorImp pointer and a Point. Close
 * forwards to the native CloseFile, and managed disposal calls Clean.
 */
using System;

using AmberCore.IsdCodecAPI.Common;
using System.Runtime.InteropServices;

namespace TormeLor
{
    public partial class PointFileImport : IVectorImporter
    {
        public virtual unsafe void Close()
        {
            m_pImp->CloseFile();
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                Clean();
        }

        public void Dispose()
        {  
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        private unsafe TormeLorImp* m_pImp;
        private AmberCore.IsdCodecAPI.Common.Point m_pt;
    }
}
