using Autodesk.Aec.PropertyManagement;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
    /// <summary>
    /// Provider of an interference's intrinsic properties, those its class declares, for the
    /// interference factories.
    /// </summary>
    public class _GInterferencePropertyProvider<TTYPE> : _GGenericPropertyProvider<TTYPE>
          where TTYPE : Autodesk.Aec.DatabaseServices.ImpObject
    {
        public _GInterferencePropertyProvider() : base() { }

        public _GInterferencePropertyProvider(object obj1, object obj2, IPropertyProvider parentProvider)
            : base(obj1, obj2, parentProvider) { }
    }
}
