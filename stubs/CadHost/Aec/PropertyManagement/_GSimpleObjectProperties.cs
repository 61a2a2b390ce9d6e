// Stand-in for the CAD host's property-management framework: the properties of an object of type
// T; a subclass names them in addPropertyDescriptors, into m_properties, which is ready by then.
using System;
using System.Collections;

namespace Autodesk.Aec.PropertyManagement
{
    public abstract class _GSimpleObjectProperties<T> : SimpleObjectProperties
    {
        protected _GSimpleObjectProperties()
        {
            ClassType = typeof(T);
        }

        protected _GSimpleObjectProperties(object obj) : base(obj)
        {
            ClassType = typeof(T);
        }

        protected _GSimpleObjectProperties(object obj, IObjectProperties parent) : base(obj, parent)
        {
            ClassType = typeof(T);
        }

        protected abstract string getLocalString();

        protected abstract void addPropertyDescriptors();

        /// <summary>True: the parent's display name stands for this one's.</summary>
        protected virtual bool useParentName()
        {
            return false;
        }

        public override string DisplayName
        {
            get
            {
                if (m_displayName != null)
                    return m_displayName;
                if (useParentName() && Parent != null)
                    return Parent.DisplayName;
                return getLocalString();
            }
            set { m_displayName = value; }
        }

        public override void collectPropertyDescriptors()
        {
            if (m_properties == null)
            {
                m_properties = new ArrayList();
                addPropertyDescriptors();
            }
        }
    }
}
