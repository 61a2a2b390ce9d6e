// Stand-in for the CAD host's property-management framework: the vertices of an object, read by an
// int index.

namespace Autodesk.Aec.PropertyManagement
{
    /// <summary>Vertices read by an int index.</summary>
    public class _GGetVerticesPropertyDescriptorInt<TTYPE> : _GGetVerticesPropertyDescriptor<TTYPE, int>
    {
        public _GGetVerticesPropertyDescriptorInt(string name, LocalizableString locName)
            : base(name, locName, BuiltinType.NONE, UserInterfaceEditorType.Read) { }

        public _GGetVerticesPropertyDescriptorInt(string name, LocalizableString locName, BuiltinType type, UserInterfaceEditorType editor)
            : base(name, locName, type, editor) { }
    }
}
