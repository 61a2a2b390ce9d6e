// Stand-in for the CAD host's architecture layer: the property sets attached to objects, and the
// formatting of property values.
using System.Globalization;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.Aec.PropertyData.DatabaseServices
{
    public static class PropertyDataServices
    {
        /// <summary>The ids of the property sets attached to the object.</summary>
        public static ObjectIdCollection GetPropertySets(DBObject obj)
        {
            ObjectIdCollection sets = new ObjectIdCollection();
            if (obj.Database != null)
            {
                foreach (PropertySet set in obj.Database.Objects.OfType<PropertySet>().Where(s => !s.IsErased && s.OwnerId == obj.ObjectId))
                    sets.Add(set.ObjectId);
            }
            return sets;
        }

        /// <summary>The ids of the property sets attached to the object reached through the block references given.</summary>
        public static ObjectIdCollection GetPropertySets(Autodesk.AutoCAD.DatabaseServices.ObjectId id, Autodesk.AutoCAD.DatabaseServices.ObjectId container, ObjectIdCollection blockRefPath)
        {
            return GetPropertySets(id.GetObject(OpenMode.ForRead));
        }

        /// <summary>
        /// The value as the format (a PropertyFormat, or none) shows it: numbers to its decimal places,
        /// then its suffix; a value that couldn't be read shows as "#" and the error.
        /// </summary>
        public static object FormatValue(Autodesk.AutoCAD.DatabaseServices.ObjectId formatId, Autodesk.Aec.BuiltinType unitType, object value, ErrorStatus errorStatus)
        {
            if (errorStatus != ErrorStatus.OK)
                return "#" + errorStatus;
            PropertyFormat format = formatId.IsNull ? null : formatId.GetObject(OpenMode.ForRead) as PropertyFormat;
            string text;
            if (value is double && format != null && format.Precision >= 0)
                text = ((double)value).ToString("F" + format.Precision, CultureInfo.InvariantCulture);
            else
                text = System.Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty;
            return format != null && format.Suffix != null ? text + format.Suffix : text;
        }
    }
}
