// Stand-in for the CAD host's architecture layer: a property set attached to the object that owns it
// (owner= in the drawing file), of a property set definition; Values holds its stored values as
// "name=value".
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Aec.PropertyData.DatabaseServices.Schema;

namespace Autodesk.Aec.PropertyData.DatabaseServices
{
    public class PropertySet : DBObject
    {
        public Autodesk.AutoCAD.DatabaseServices.ObjectId PropertySetDefinition { get; set; }
        public List<string> Values { get; set; }

        /// <summary>The value of property id, an automatic one read from the object the set is attached to.</summary>
        public object GetAt(int id)
        {
            return GetAt(id, OwnerId.IsNull ? null : OwnerId.GetObject(OpenMode.ForRead));
        }

        /// <summary>The value of property id, an automatic one read from obj.</summary>
        public object GetAt(int id, DBObject obj)
        {
            PropertyDefinition definition = Definition(id);
            if (definition.Automatic)
                return PropertyValueConverter.FromObject(obj, definition.Source, definition.DataType);
            string text = definition.DefaultData;
            if (Values != null)
            {
                foreach (string value in Values)
                {
                    int eq = value.IndexOf('=');
                    if (eq > 0 && value.Substring(0, eq) == definition.Name)
                        text = value.Substring(eq + 1);
                }
            }
            return PropertyValueConverter.FromText(text, definition.DataType);
        }

        /// <summary>The value of property id, an automatic one read from the object id refers to.</summary>
        public object GetAt(Autodesk.AutoCAD.DatabaseServices.ObjectId id, ObjectIdCollection blockRefPath, int propertyId)
        {
            return GetAt(propertyId, id.IsNull ? null : id.GetObject(OpenMode.ForRead));
        }

        public PropertyValueUnitPair GetValueAndUnitAt(int id)
        {
            return new PropertyValueUnitPair(GetAt(id), Autodesk.Aec.BuiltinType.NONE);
        }

        public PropertyValueUnitPair GetValueAndUnitAt(Autodesk.AutoCAD.DatabaseServices.ObjectId id, ObjectIdCollection blockRefPath, int propertyId)
        {
            return new PropertyValueUnitPair(GetAt(id, blockRefPath, propertyId), Autodesk.Aec.BuiltinType.NONE);
        }

        private PropertyDefinition Definition(int id)
        {
            PropertySetDefinition setDefinition = PropertySetDefinition.IsNull ? null : PropertySetDefinition.GetObject(OpenMode.ForRead) as PropertySetDefinition;
            List<PropertyDefinition> definitions = setDefinition == null ? new List<PropertyDefinition>() : setDefinition.Definitions;
            if (id < 0 || id >= definitions.Count)
                throw new Autodesk.AutoCAD.Runtime.Exception(ErrorStatus.InvalidIndex);
            return definitions[id];
        }
    }
}
