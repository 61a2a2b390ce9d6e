// Stand-in for the civil layer's attribute of a network part (Autodesk.Civil.Runtime.CivilAttribute):
// an id, and the name and value that the part fills in when asked (PressurePart.GetAttribute).
namespace Autodesk.Civil.Runtime
{
    public class CivilAttribute
    {
        public CivilAttribute(uint attributeId) { AttributeId = attributeId; }

        public uint AttributeId { get; }
        public string DisplayName { get; internal set; }
        public string DisplayNameLocalized { get; internal set; }
        public object Value { get; internal set; }
    }
}
