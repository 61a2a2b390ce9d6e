// Stand-in for the CAD host's property-management framework: the vertices of an object, read by a
// short index: the four corners of a trace, solid or face, unless it has a count of its own.

namespace Autodesk.Aec.PropertyManagement
{
    /// <summary>Vertices read by a short index.</summary>
    public class _GGetVerticesPropertyDescriptorShort<TTYPE> : _GGetVerticesPropertyDescriptor<TTYPE, short>
    {
        public _GGetVerticesPropertyDescriptorShort(string name, LocalizableString locName)
            : base(name, locName, BuiltinType.NONE, UserInterfaceEditorType.Read)
        {
            DefaultCount = 4;
        }
    }
}
