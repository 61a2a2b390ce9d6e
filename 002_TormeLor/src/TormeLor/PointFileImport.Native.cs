using System;
using System.Runtime.InteropServices;

namespace TormeLor
{
    /// <summary>
    /// The native point-file importer that PointFileImport points to; it holds the handle of the
    /// file it reads, if one is open.
    /// </summary>
    internal struct TormeLorImp
    {
        private IntPtr m_hFile;

        public void CloseFile()
        {
            if (m_hFile != IntPtr.Zero)
            {
                GCHandle file = GCHandle.FromIntPtr(m_hFile);
                ((IDisposable)file.Target).Dispose();
                file.Free();
                m_hFile = IntPtr.Zero;
            }
        }
    }

    public partial class PointFileImport
    {
        /// <summary>
        /// Allocates the native importer, with no file open.
        /// </summary>
        public unsafe PointFileImport()
        {
            m_pImp = (TormeLorImp*)Marshal.AllocHGlobal(sizeof(TormeLorImp));
            *m_pImp = new TormeLorImp();
            m_pt = new AmberCore.IsdCodecAPI.Common.Point();
        }

        /// <summary>
        /// Closes the file and frees the native importer once.
        /// </summary>
        private unsafe void Clean()
        {
            if (m_pImp != null)
            {
                m_pImp->CloseFile();
                Marshal.FreeHGlobal((IntPtr)m_pImp);
                m_pImp = null;
            }
        }
    }
}
