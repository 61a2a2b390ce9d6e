// Stand-in for the CAD host's property-management framework: a property read by name from the COM
// face (DBObject.AcadObject) of an entity of type TEntity, through the COM interface TCom.
using System;
using System.Reflection;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.PropertyManagement
{
    public class _GCOMPropertyDescriptor<TEntity, TCom> : SimplePropertyDescriptor, IPropertyValueProvider
    {
        public _GCOMPropertyDescriptor(string property, LocalizableString locName, BuiltinType units, UserInterfaceEditorType editor)
        {
            Name = property;
            DisplayName = locName.LocalText;
            Description = DisplayName;
            UnitType = units;
            EditorType = Enum.GetName(typeof(UserInterfaceEditorType), editor);
            ValueProvider = this;
        }

        public _GCOMPropertyDescriptor(string property, LocalizableString locName)
            : this(property, locName, BuiltinType.NONE, UserInterfaceEditorType.NONE) { }

        /// <summary>The COM property's value; null for other objects or when the interface has no such property.</summary>
        public virtual object getPropertyValue(object obj)
        {
            if (!(obj is TEntity) || !(obj is DBObject))
                return null;
            object com = ((DBObject)obj).AcadObject;
            if (!(com is TCom))
                return null;
            PropertyInfo property = typeof(TCom).GetProperty(Name);
            return property == null ? null : property.GetValue(com, null);
        }
    }
}
