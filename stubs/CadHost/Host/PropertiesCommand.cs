// Part of the CAD host stand-in's program: its PROPERTIES command, standing in for the host's property
// palette. It asks for an object and, optionally, a second one to compare it with (each by handle; any
// object of the drawing, as the palette also shows styles and other non-graphical objects), has
// PropertyProviderManager make the providers for them, and prints each provider's properties, one a
// line: "name = value", or for two objects "name = value1 | value2", marked "<> differs" where the two
// differ (PropertyUtilities.valuesAreEqual). A value that providers exist for (points, vectors, curves)
// is printed as its own properties below it, as the palette expands it; a value that is a provider (a
// property set) is printed as that provider's properties.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Autodesk.Aec.PropertyManagement;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace CadHost.Host
{
    internal static class PropertiesCommand
    {
        private const int MaxDepth = 4;

        public static void Run()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            ObjectId first = Select(doc, "\nSelect object: ");
            if (first.IsNull)
                return;
            ObjectId second = Select(doc, "\nSelect object to compare or <Enter> for none: ");

            PropertyProviderManager manager = PropertyProviderManager.getInstance();
            IPropertyProvider root = manager.createProvider(first, second.IsNull ? (object)null : second, "PROPERTIES", string.Empty, null);
            root.collectProperties();
            var text = new StringBuilder();
            foreach (IPropertyProvider provider in root.ChildProviders)
                WriteProvider(text, manager, provider, !second.IsNull, 0);
            doc.Editor.WriteMessage(text.ToString());
        }

        /// An object of the drawing by its handle; ObjectId.Null when the answer is empty.
        private static ObjectId Select(Document doc, string message)
        {
            while (true)
            {
                PromptResult result = doc.Editor.GetString(new PromptStringOptions(message));
                if (result.Status != PromptStatus.OK)
                    return ObjectId.Null;
                ObjectId id = ObjectId.Null;
                try
                {
                    doc.Database.TryGetObjectId(Handle.Parse(result.StringResult), out id);
                }
                catch (FormatException)
                {
                }
                if (!id.IsNull && !id.IsErased)
                    return id;
                doc.Editor.WriteMessage("\n*Invalid selection*\n");
            }
        }

        private static void WriteProvider(StringBuilder text, PropertyProviderManager manager, IPropertyProvider provider, bool compare, int depth)
        {
            string indent = new string(' ', 2 * depth);
            string title = provider.DisplayName == provider.Name ? provider.Name : provider.Name + " [" + provider.DisplayName + "]";
            text.Append(indent).Append(title).Append('\n');
            IObjectProperties props1 = provider.objectPropertiesAt(0);
            IObjectProperties props2 = provider.objectPropertiesAt(1);
            if (props1 != null && props1.PropertyDescriptors != null)
            {
                foreach (IPropertyDescriptor propDesc in props1.PropertyDescriptors)
                    WriteProperty(text, manager, provider, propDesc.Name, props1.getValue(propDesc), props2 == null ? null : props2.getValue(propDesc), propDesc, compare, depth + 1);
            }
            foreach (IPropertyProvider child in provider.ChildProviders)
                WriteProvider(text, manager, child, compare, depth + 1);
        }

        private static void WriteProperty(StringBuilder text, PropertyProviderManager manager, IPropertyProvider provider, string name,
            object value1, object value2, IPropertyDescriptor propDesc, bool compare, int depth)
        {
            string indent = new string(' ', 2 * depth);
            if (value1 is IPropertyProvider)
            {
                WriteProvider(text, manager, (IPropertyProvider)value1, compare, depth);
                return;
            }
            if (depth < MaxDepth && Expandable(value1) && (!compare || value2 == null || value2.GetType() == value1.GetType()))
            {
                IPropertyProvider expansion = manager.createProvider(value1, compare ? value2 : null, name, name, provider);
                if (expansion.ChildProviders.Count > 0)
                {
                    expansion.collectProperties();
                    text.Append(indent).Append(name).Append(':');
                    if (compare && !PropertyUtilities.valuesAreEqual(value1, value2, propDesc))
                        text.Append("  <> differs");
                    text.Append('\n');
                    foreach (IPropertyProvider child in expansion.ChildProviders)
                    {
                        IObjectProperties props1 = child.objectPropertiesAt(0);
                        IObjectProperties props2 = child.objectPropertiesAt(1);
                        child.collectPropertyDescriptors();
                        foreach (IPropertyDescriptor inner in props1.PropertyDescriptors)
                            WriteProperty(text, manager, child, inner.Name, props1.getValue(inner), props2.getValue(inner), inner, compare, depth + 1);
                    }
                    return;
                }
            }
            text.Append(indent).Append(name).Append(" = ").Append(Format(value1, 0));
            if (compare)
            {
                text.Append(" | ").Append(Format(value2, 0));
                if (!PropertyUtilities.valuesAreEqual(value1, value2, propDesc))
                    text.Append("  <> differs");
            }
            text.Append('\n');
        }

        /// Values that are neither plain values nor database objects or ids, which providers may show.
        private static bool Expandable(object value) =>
            value != null && !(value is string) && !(value is Enum) && !value.GetType().IsPrimitive && !(value is decimal)
            && !(value is DBObject) && !(value is ObjectId) && !(value is Autodesk.Aec.DatabaseServices.ObjectId) && !(value is IEnumerable);

        /// A value as one line: lists item by item, objects without a text of their own member by member.
        private static string Format(object value, int depth)
        {
            switch (value)
            {
                case null:
                    return "(none)";
                case string s:
                    return s;
                case DBObject obj:
                    return obj.GetType().Name + " " + obj.ObjectId;
                case IFormattable f:
                    return f.ToString(null, CultureInfo.InvariantCulture);
                case IEnumerable list:
                    return "[" + string.Join("; ", list.Cast<object>().Select(item => Format(item, depth + 1))) + "]";
            }
            Type type = value.GetType();
            Type declaring = type.GetMethod("ToString", Type.EmptyTypes).DeclaringType;
            if ((declaring != typeof(object) && declaring != typeof(ValueType)) || depth >= MaxDepth)
                return value.ToString();
            var members = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
                .Select(p => p.Name + "=" + Format(p.GetValue(value, null), depth + 1));
            return "{" + string.Join(", ", members) + "}";
        }
    }
}
