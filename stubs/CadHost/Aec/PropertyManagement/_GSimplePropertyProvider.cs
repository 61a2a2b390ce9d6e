// Stand-in for the CAD host's property-management framework: a provider whose two objects' properties
// are of class TObjectProperties, for objects of type TType. A provider given object ids leaves out an
// id whose object is of a type it doesn't support (supportsType).
using System;
using System.Reflection;

namespace Autodesk.Aec.PropertyManagement
{
    public abstract class _GSimplePropertyProvider<TObjectProperties, TType> : SimplePropertyProvider
        where TObjectProperties : SimpleObjectProperties
    {
        private bool m_supportsSubclasses;

        protected _GSimplePropertyProvider() : this(false) { }

        protected _GSimplePropertyProvider(bool supportsSubclassesForValidity)
        {
            m_supportsSubclasses = supportsSubclassesForValidity;
            ClassType = typeof(TType);
        }

        protected _GSimplePropertyProvider(object obj1, object obj2, IPropertyProvider parentProvider)
            : this(obj1, obj2, parentProvider, false, true) { }

        /// <summary>
        /// transferCommon: without a parent provider, the object properties take this provider's
        /// common properties (transferCommonProperties).
        /// </summary>
        protected _GSimplePropertyProvider(object obj1, object obj2, IPropertyProvider parentProvider, bool supportsSubclassesForValidity, bool transferCommon)
            : base(parentProvider)
        {
            m_supportsSubclasses = supportsSubclassesForValidity;
            ClassType = typeof(TType);
            m_objProps1 = createObjectProperties(supportedObject(obj1), ObjectIndex.Object1);
            m_objProps2 = createObjectProperties(supportedObject(obj2), ObjectIndex.Object2);
            if (parentProvider == null && transferCommon)
                transferCommonProperties();
        }

        protected override string getName()
        {
            return typeof(TType).Name;
        }

        protected abstract override string getLocalString();

        public virtual bool supportsType(Type type)
        {
            return type == typeof(TType) || (m_supportsSubclasses && typeof(TType).IsAssignableFrom(type));
        }

        private object supportedObject(object obj)
        {
            if (!PropertyUtilities.isObjectId(obj) && !PropertyUtilities.isAecObjectId(obj))
                return obj;
            Type type = PropertyUtilities.getType(obj);
            return type != null && supportsType(type) ? obj : null;
        }

        private TObjectProperties createObjectProperties(object obj, ObjectIndex index)
        {
            IObjectProperties parent = ParentProvider != null ? ParentProvider.objectPropertiesAt((int)index) : null;
            if (parent != null)
            {
                ConstructorInfo withParent = typeof(TObjectProperties).GetConstructor(new Type[] { typeof(object), typeof(IObjectProperties) });
                return (TObjectProperties)withParent.Invoke(new object[] { obj, parent });
            }
            ConstructorInfo ctor = typeof(TObjectProperties).GetConstructor(new Type[] { typeof(object) });
            return (TObjectProperties)ctor.Invoke(new object[] { obj });
        }
    }
}
