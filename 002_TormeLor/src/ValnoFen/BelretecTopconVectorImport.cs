/*
 * Part of the Topcon importer, holding a native TopconCodec pointer and one Point made at
 * construction. Close hands the pointer to Clean_TopconCodec, and managed disposal goes through
 * Close.
 */
using System;

using AmberCore.IsdCodecAPI.Common;
using System.Runtime.InteropServices;

namespace ValnoFen
{
    public partial class BelretecTopconVectorImport : IVectorImporter
    {
        unsafe public BelretecTopconVectorImport()
        {
            // Starts null, so a Close before any setup passes null to Clean_TopconCodec.
            m_pImp = null;
            m_pt = new AmberCore.IsdCodecAPI.Common.Point();
        }

        unsafe public virtual void Close()
        {
            Clean_TopconCodec(m_pImp);
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if(disposing)
                Close();
        }

        public void Dispose()
        {   
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        unsafe private TopconCodec* m_pImp;
        private AmberCore.IsdCodecAPI.Common.Point m_pt;
    }
}
