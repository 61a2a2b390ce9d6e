// Stand-in for the CAD host's civil settings value (Autodesk.Civil.Settings.Property<T>): one value of
// a settings object, read and written through to it.
using System;

namespace Autodesk.Civil.Settings
{
    public class Property<T>
    {
        private readonly Func<T> get;
        private readonly Action<T> set;

        internal Property(Func<T> get, Action<T> set)
        {
            this.get = get;
            this.set = set;
        }

        public T Value
        {
            get { return get(); }
            set { set(value); }
        }
    }
}
