// Part of the CAD host stand-in's bound collections: a drawing object as a data item. Its class name is
// the object's runtime class name and its properties are the object's public properties, read when
// asked; a property holding an object id gives the data item of that object (null for none).
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.Windows.Data
{
    internal sealed class DataItem : CustomTypeDescriptor, IDataItem
    {
        internal DataItem(ObjectId id) { ObjectId = id; }

        public ObjectId ObjectId { get; }

        public override string GetClassName() => ObjectId.ObjectClass?.Name;

        public override PropertyDescriptorCollection GetProperties() => GetProperties(null);

        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            if (ObjectId.IsNull)
                return PropertyDescriptorCollection.Empty;
            PropertyInfo[] properties = ObjectId.GetObject(OpenMode.ForRead).GetType()
                .GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0).ToArray();
            return new PropertyDescriptorCollection(properties.Select(p => (PropertyDescriptor)new Property(p)).ToArray(), true);
        }

        public override object GetPropertyOwner(PropertyDescriptor pd) => this;

        private sealed class Property : PropertyDescriptor
        {
            private readonly PropertyInfo property;

            internal Property(PropertyInfo property) : base(property.Name, null) { this.property = property; }

            public override Type ComponentType => typeof(DataItem);
            public override bool IsReadOnly => true;
            public override Type PropertyType => property.PropertyType == typeof(ObjectId) ? typeof(ICustomTypeDescriptor) : property.PropertyType;

            public override object GetValue(object component)
            {
                object value = property.GetValue(((DataItem)component).ObjectId.GetObject(OpenMode.ForRead));
                if (value is ObjectId id)
                    return id.IsNull ? null : new DataItem(id);
                return value;
            }

            public override bool CanResetValue(object component) => false;
            public override void ResetValue(object component) => throw new NotSupportedException();
            public override void SetValue(object component, object value) => throw new NotSupportedException();
            public override bool ShouldSerializeValue(object component) => false;
        }
    }
}
