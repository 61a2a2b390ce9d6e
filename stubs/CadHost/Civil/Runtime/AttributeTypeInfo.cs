// Stand-in for the civil layer's type information of a part attribute
// (Autodesk.Civil.Runtime.AttributeTypeInfo): whether it is hidden, and its value as text.
using System;
using System.Globalization;
using Autodesk.Civil.Settings;

namespace Autodesk.Civil.Runtime
{
    public class AttributeTypeInfo
    {
        internal AttributeTypeInfo(bool isHidden) { IsHidden = isHidden; }

        public bool IsHidden { get; }

        public virtual string FormatAsString(CivilAttribute attribute, SettingsAmbient settings) =>
            Convert.ToString(attribute.Value, CultureInfo.InvariantCulture);
    }
}
