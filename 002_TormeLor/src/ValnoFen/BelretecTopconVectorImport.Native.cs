using System;
using System.Runtime.InteropServices;

namespace ValnoFen
{
    /// <summary>
    /// The native vector codec that BelretecTopconVectorImport points to once one is set.
    /// </summary>
    internal struct TopconCodec
    {
    }

    public partial class BelretecTopconVectorImport
    {
        /// <summary>
        /// Frees the native codec, if there is one, and forgets it so that it is freed once.
        /// </summary>
        private unsafe void Clean_TopconCodec(TopconCodec* pImp)
        {
            if (pImp != null)
            {
                Marshal.FreeHGlobal((IntPtr)pImp);
                if (pImp == m_pImp)
                    m_pImp = null;
            }
        }
    }
}
