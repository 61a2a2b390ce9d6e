// Stand-in for the CAD host's property-management framework: the properties of two objects side
// by side (m_objProps1 and m_objProps2, which share one descriptor list), their comparison, and the
// providers below this one.
using System;
using System.Collections;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.PropertyManagement
{
    public class SimplePropertyProvider : IPropertyProvider
    {
        /// <summary>Slots of the two objects a provider holds.</summary>
        public enum ObjectIndex
        {
            Object1 = 0,
            Object2 = 1,
            PRIMARY = Object1,
            SECONDARY = Object2
        }

        protected IObjectProperties m_objProps1;
        protected IObjectProperties m_objProps2;
        private ArrayList m_children = new ArrayList();
        private string m_name;
        private string m_displayName;
        private bool m_differencesOnly;

        protected SimplePropertyProvider() { }

        protected SimplePropertyProvider(IPropertyProvider parentProvider)
        {
            ParentProvider = parentProvider;
        }

        /// <summary>The root of a provider tree, made by PropertyProviderManager.</summary>
        internal SimplePropertyProvider(object obj1, object obj2, string name, string displayName, IPropertyProvider parentProvider)
        {
            ParentProvider = parentProvider;
            m_name = name;
            m_displayName = displayName;
            m_objProps1 = new AutocadObjectProperties(obj1);
            m_objProps2 = new AutocadObjectProperties(obj2);
            transferCommonProperties();
        }

        public virtual string Name
        {
            get { return m_name != null ? m_name : getName(); }
            set { m_name = value; }
        }

        public virtual string DisplayName
        {
            get
            {
                if (m_displayName != null)
                    return m_displayName;
                string local = getLocalString();
                return local != null ? local : Name;
            }
            set { m_displayName = value; }
        }

        public string Description { get; set; }
        public Type ClassType { get; set; }
        public LocalizableString LocalName { get; set; }
        public IPropertyProvider ParentProvider { get; private set; }

        public ArrayList ChildProviders
        {
            get { return m_children; }
        }

        /// <summary>Number of object slots: the first object and the one it is compared with.</summary>
        public int ObjectCount
        {
            get { return 2; }
        }

        /// <summary>Keep only the properties whose values differ; set on a parent, it holds below it.</summary>
        public bool DifferencesOnly
        {
            get { return m_differencesOnly || (ParentProvider != null && ParentProvider.DifferencesOnly); }
            set { m_differencesOnly = value; }
        }

        protected virtual string getName()
        {
            return ClassType != null ? ClassType.Name : string.Empty;
        }

        protected virtual string getLocalString()
        {
            return LocalName != null ? LocalName.LocalText : null;
        }

        public IObjectProperties objectPropertiesAt(int index)
        {
            switch (index)
            {
                case (int)ObjectIndex.Object1:
                    return m_objProps1;
                case (int)ObjectIndex.Object2:
                    return m_objProps2;
            }
            throw new ArgumentOutOfRangeException("index");
        }

        /// <summary>
        /// Gives both object properties the provider's class type where they have none, its name,
        /// and its description where they have none.
        /// </summary>
        protected void transferCommonProperties()
        {
            foreach (IObjectProperties objProps in new IObjectProperties[] { m_objProps1, m_objProps2 })
            {
                SimpleObjectProperties simple = objProps as SimpleObjectProperties;
                if (simple == null)
                    continue;
                if (simple.ClassType == null)
                    simple.ClassType = ClassType;
                simple.Name = Name;
                if (simple.Description == null)
                    simple.Description = Description;
                if (simple is AutocadObjectProperties)
                    simple.DisplayName = DisplayName;
            }
        }

        /// <summary>Collects the first object's descriptors; the second object shares the list.</summary>
        public virtual bool collectPropertyDescriptors()
        {
            if (m_objProps1 == null)
                return false;
            m_objProps1.collectPropertyDescriptors();
            SimpleObjectProperties second = m_objProps2 as SimpleObjectProperties;
            if (second != null)
                second.PropertyDescriptors = m_objProps1.PropertyDescriptors;
            return true;
        }

        /// <summary>Reads the values of both objects, opening those given by id.</summary>
        public virtual bool collectValues()
        {
            if (!collectPropertyDescriptors())
                return false;
            bool succeeded = m_objProps1.collectValues();
            succeeded &= m_objProps2.collectValues();
            removeEquivalentProperties();
            return succeeded;
        }

        /// <summary>Reads the values from the two objects as they are given.</summary>
        protected bool collectValues(object obj1, object obj2)
        {
            if (!collectPropertyDescriptors())
                return false;
            bool succeeded = collectValues(m_objProps1, obj1);
            succeeded &= collectValues(m_objProps2, obj2);
            removeEquivalentProperties();
            return succeeded;
        }

        private static bool collectValues(IObjectProperties objProps, object obj)
        {
            SimpleObjectProperties simple = objProps as SimpleObjectProperties;
            return simple != null ? simple.collectValues(obj) : objProps.collectValues();
        }

        private void removeEquivalentProperties()
        {
            if (!DifferencesOnly || m_objProps1.PropertyDescriptors == null)
                return;
            foreach (IPropertyDescriptor propDesc in m_objProps1.PropertyDescriptors.ToArray())
            {
                if (PropertyUtilities.valuesAreEqual(m_objProps1.getValue(propDesc), m_objProps2.getValue(propDesc), propDesc))
                    m_objProps1.PropertyDescriptors.Remove(propDesc);
            }
        }

        /// <summary>Descriptors and values of this provider, then of every provider below it.</summary>
        public bool collectProperties()
        {
            bool succeeded = collectPropertyDescriptors() && collectValues();
            foreach (IPropertyProvider child in m_children)
                succeeded &= child.collectProperties();
            return succeeded;
        }

        /// <summary>
        /// True when every compared property has equal values on both objects, here and in every
        /// provider below.
        /// </summary>
        public virtual bool arePropertiesEquivalent()
        {
            if (m_objProps1 != null && !(m_objProps1 is AutocadObjectProperties))
            {
                object target1 = m_objProps1.TargetObject;
                object target2 = m_objProps2.TargetObject;
                TransactionManager tm1 = PropertyUtilities.getTransactionManager(PropertyUtilities.getObjectId(target1));
                TransactionManager tm2 = PropertyUtilities.getTransactionManager(PropertyUtilities.getObjectId(target2));
                Transaction tr1 = PropertyUtilities.startTransaction(tm1);
                Transaction tr2 = PropertyUtilities.startTransaction(tm2);
                try
                {
                    object obj1 = open(target1, tm1);
                    object obj2 = open(target2, tm2);
                    bool equivalent = impArePropertiesEquivalent(obj1, obj2);
                    PropertyUtilities.commit(tr2);
                    PropertyUtilities.commit(tr1);
                    if (!equivalent)
                        return false;
                }
                catch (System.Exception)
                {
                    PropertyUtilities.abort(tr2);
                    PropertyUtilities.abort(tr1);
                    throw;
                }
                finally
                {
                    PropertyUtilities.dispose(tr2);
                    PropertyUtilities.dispose(tr1);
                }
            }
            foreach (IPropertyProvider child in m_children)
            {
                if (!child.arePropertiesEquivalent())
                    return false;
            }
            return true;
        }

        private static object open(object target, TransactionManager tm)
        {
            if (!PropertyUtilities.isObjectId(target) && !PropertyUtilities.isAecObjectId(target))
                return target;
            ObjectId id = PropertyUtilities.getObjectId(target);
            return id.IsNull ? null : PropertyUtilities.getObject(id, tm);
        }

        /// <summary>Compares the properties' values read from the two objects as they are given.</summary>
        protected bool impArePropertiesEquivalent(object obj1, object obj2)
        {
            if (!collectPropertyDescriptors() || m_objProps1.PropertyDescriptors == null)
                return true;
            foreach (IPropertyDescriptor propDesc in m_objProps1.PropertyDescriptors)
            {
                if (!propDesc.UsedInCompare)
                    continue;
                object value1 = obj1 == null ? null : propDesc.getValue(obj1);
                object value2 = obj2 == null ? null : propDesc.getValue(obj2);
                if (!PropertyUtilities.valuesAreEqual(value1, value2, propDesc))
                    return false;
            }
            return true;
        }
    }
}
