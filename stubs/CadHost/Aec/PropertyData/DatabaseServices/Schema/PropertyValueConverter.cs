// Stand-in for the CAD host's architecture layer: the values of property data types, from stored
// text or from a property of an object.
using System;
using System.Globalization;
using System.Reflection;

namespace Autodesk.Aec.PropertyData.DatabaseServices.Schema
{
    public static class PropertyValueConverter
    {
        /// <summary>The text as a value of the data type; null for no text.</summary>
        public static object FromText(string text, DataType dataType)
        {
            if (text == null)
                return null;
            switch (dataType)
            {
                case DataType.Real:
                    return double.Parse(text, CultureInfo.InvariantCulture);
                case DataType.Integer:
                case DataType.AutoIncrement:
                    return int.Parse(text, CultureInfo.InvariantCulture);
                case DataType.TrueFalse:
                    return bool.Parse(text);
                default:
                    return text;
            }
        }

        /// <summary>The object's public property named source, as a value of the data type; null when there is none.</summary>
        public static object FromObject(object obj, string source, DataType dataType)
        {
            PropertyInfo property = obj == null || source == null ? null : obj.GetType().GetProperty(source, BindingFlags.Public | BindingFlags.Instance);
            object value = property == null ? null : property.GetValue(obj, null);
            if (value == null)
                return null;
            switch (dataType)
            {
                case DataType.Real:
                    return Convert.ToDouble(value, CultureInfo.InvariantCulture);
                case DataType.Integer:
                case DataType.AutoIncrement:
                    return Convert.ToInt32(value, CultureInfo.InvariantCulture);
                case DataType.TrueFalse:
                    return Convert.ToBoolean(value, CultureInfo.InvariantCulture);
                default:
                    return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }
    }
}
