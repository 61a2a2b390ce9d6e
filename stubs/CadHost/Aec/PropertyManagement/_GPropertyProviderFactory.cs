// Stand-in for the CAD host's property-management framework: a factory of TProvider for objects of
// type TType (and, for Generic behaviour or isValid(obj, true), of types derived from it).
using System;
using System.Collections;
using System.Reflection;

namespace Autodesk.Aec.PropertyManagement
{
    public abstract class _GPropertyProviderFactory<TProvider, TType> : IPropertyProviderFactory
        where TProvider : IPropertyProvider
    {
        private PropertyCollectionBehaviorType m_behavior;

        protected _GPropertyProviderFactory(PropertyCollectionBehaviorType behavior)
        {
            m_behavior = behavior;
        }

        /// <summary>A provider when at least one object is given and both are valid, else null.</summary>
        public virtual IPropertyProvider createProvider(object object1, object object2, IPropertyProvider parent)
        {
            if (object1 == null && object2 == null)
                return null;
            if (!isValid(object1) || !isValid(object2))
                return null;
            ConstructorInfo ctor = typeof(TProvider).GetConstructor(new Type[] { typeof(object), typeof(object), typeof(IPropertyProvider) });
            return (IPropertyProvider)ctor.Invoke(new object[] { object1, object2, parent });
        }

        public PropertyCollectionBehaviorType Behavior
        {
            get { return m_behavior; }
        }

        public ArrayList SupportedTypes
        {
            get
            {
                ArrayList types = new ArrayList();
                types.Add(typeof(TType));
                return types;
            }
        }

        protected virtual bool isValid(object obj)
        {
            return isValid(obj, m_behavior == PropertyCollectionBehaviorType.Generic);
        }

        /// <summary>Null, or an object of type TType or, with supportsSubclasses, derived from it.</summary>
        protected bool isValid(object obj, bool supportsSubclasses)
        {
            if (obj == null)
                return true;
            Type type = PropertyUtilities.getType(obj);
            if (type == null)
                return false;
            return type == typeof(TType) || (supportsSubclasses && typeof(TType).IsAssignableFrom(type));
        }
    }
}
