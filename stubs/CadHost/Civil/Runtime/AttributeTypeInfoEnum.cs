// Stand-in for the civil layer's type information of an enumerated part attribute
// (Autodesk.Civil.Runtime.AttributeTypeInfoEnum): its value as the name of the enum member.
using System;
using Autodesk.Civil.Settings;

namespace Autodesk.Civil.Runtime
{
    public class AttributeTypeInfoEnum : AttributeTypeInfo
    {
        internal AttributeTypeInfoEnum(Type enumType, bool isHidden) : base(isHidden) { EnumType = enumType; }

        public Type EnumType { get; }

        public override string FormatAsString(CivilAttribute attribute, SettingsAmbient settings) =>
            attribute.Value == null ? null : Enum.GetName(EnumType, attribute.Value) ?? attribute.Value.ToString();
    }
}
