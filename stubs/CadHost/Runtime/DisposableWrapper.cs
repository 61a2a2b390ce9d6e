// Stand-in for the CAD host's base of managed wrappers over native objects
// (Autodesk.AutoCAD.Runtime.DisposableWrapper): it holds the native pointer and, when it owns it,
// has the wrapper delete the native object on Dispose.
using System;

namespace Autodesk.AutoCAD.Runtime
{
    public abstract class DisposableWrapper : IDisposable
    {
        private IntPtr m_imp;

        protected DisposableWrapper() { }

        protected DisposableWrapper(IntPtr unmanagedPointer, bool autoDelete)
        {
            m_imp = unmanagedPointer;
            AutoDelete = autoDelete;
        }

        public IntPtr UnmanagedObject => m_imp;
        public bool AutoDelete { get; protected set; }
        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            if (IsDisposed)
                return;
            if (AutoDelete && m_imp != IntPtr.Zero)
                DeleteUnmanagedObject();
            m_imp = IntPtr.Zero;
            IsDisposed = true;
            GC.SuppressFinalize(this);
        }

        protected internal abstract void DeleteUnmanagedObject();
    }
}
