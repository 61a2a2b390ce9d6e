// Stand-in for the CAD host's property-management framework: the properties of one object (its
// descriptors in m_properties) and the values collected for them, keyed by descriptor. An object
// given by id is opened for the time its values are read.
using System;
using System.Collections;
using System.Collections.Specialized;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.PropertyManagement
{
    public class SimpleObjectProperties : IObjectProperties
    {
        protected ArrayList m_properties;
        protected HybridDictionary m_propValues = new HybridDictionary();
        protected string m_name;
        protected string m_displayName;

        protected SimpleObjectProperties() { }

        public SimpleObjectProperties(object obj)
        {
            TargetObject = obj;
        }

        public SimpleObjectProperties(object obj, IObjectProperties parent)
        {
            TargetObject = obj;
            Parent = parent;
        }

        public IObjectProperties Parent { get; protected set; }
        public object TargetObject { get; internal set; }
        public Type ClassType { get; set; }
        public string Description { get; set; }

        public virtual string Name
        {
            get { return m_name != null ? m_name : (ClassType != null ? ClassType.Name : string.Empty); }
            set { m_name = value; }
        }

        public virtual string DisplayName
        {
            get { return m_displayName != null ? m_displayName : Name; }
            set { m_displayName = value; }
        }

        public ArrayList PropertyDescriptors
        {
            get { return m_properties; }
            set { m_properties = value; }
        }

        public IDictionary PropertyValues
        {
            get { return m_propValues; }
        }

        public virtual void collectPropertyDescriptors()
        {
            if (m_properties == null)
                m_properties = new ArrayList();
        }

        /// <summary>
        /// Reads every descriptor's value from the target object, opening it first when it is an
        /// object id. False when any descriptor failed; its value is then left out.
        /// </summary>
        public virtual bool collectValues()
        {
            object target = TargetObject;
            if (!PropertyUtilities.isObjectId(target) && !PropertyUtilities.isAecObjectId(target))
                return collectValues(target);

            ObjectId id = PropertyUtilities.getObjectId(target);
            if (id.IsNull)
                return collectValues(null);
            TransactionManager tm = PropertyUtilities.getTransactionManager(id);
            Transaction tr = PropertyUtilities.startTransaction(tm);
            try
            {
                bool succeeded = collectValues(PropertyUtilities.getObject(id, tm));
                PropertyUtilities.commit(tr);
                return succeeded;
            }
            catch (System.Exception)
            {
                PropertyUtilities.abort(tr);
                throw;
            }
            finally
            {
                PropertyUtilities.dispose(tr);
            }
        }

        /// <summary>Reads every descriptor's value from the given object as it is.</summary>
        public bool collectValues(object obj)
        {
            collectPropertyDescriptors();
            m_propValues.Clear();
            if (obj == null)
                return true;
            bool succeeded = true;
            foreach (IPropertyDescriptor propDesc in m_properties)
            {
                try
                {
                    m_propValues[propDesc] = propDesc.getValue(obj);
                }
                catch (System.Exception)
                {
                    succeeded = false;
                }
            }
            return succeeded;
        }

        public virtual object getValue(IPropertyDescriptor propDesc)
        {
            return m_propValues[propDesc];
        }

        public virtual string getFormattedValue(IPropertyDescriptor propDesc)
        {
            object value = getValue(propDesc);
            return value == null ? string.Empty : value.ToString();
        }
    }
}
