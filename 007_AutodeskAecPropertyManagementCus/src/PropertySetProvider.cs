using System;
using System.Collections;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Aec.PropertyData;
using Autodesk.Aec.PropertyData.DatabaseServices;


namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
    /// <summary>
    /// Summary description for PropertySetProvider.
    /// </summary>
    public class PropertySetProvider : SimplePropertyProvider
    {
        #region Constants

        // String resources
        private enum Constants
        {
            AECSD_STR_DISPLAYNAME_PROPERTY_SET          = 19872,
        }
        #endregion

        private PropertySetObjectProperties m_propSetObjProps1;
        private PropertySetObjectProperties m_propSetObjProps2;

        /// <summary>
        /// creates a default property set provider
        /// </summary>
        protected PropertySetProvider() : base()
        {
            // The default constructor sets only the class type and name; no objects are attached.
            this.initialize();
        }

        /// <summary>
        /// creates a custom property set provider
        /// </summary>
        /// <param name="obj1">object 1</param>
        /// <param name="obj2">object 2</param>
        /// <param name="propDesc">property set descriptor</param>
        public PropertySetProvider(object obj1, object obj2, PropertySetsDescriptor propDesc, IPropertyProvider parentProvider) : base(parentProvider)
        {
            this.initialize(obj1, obj2, propDesc);
        }

        #region private methods that deal with object intialization

        /// <summary>
        /// initializes the underlying, hierarchical data elements
        /// </summary>
        private void initialize()
        {
            this.ClassType = typeof(PropertySet);
            LocalizableString name = new LocalizableString(LocalizableString.CommonResourceDll.Custom, (uint)Constants.AECSD_STR_DISPLAYNAME_PROPERTY_SET);
            this.Name = name.LocalText;
        }

        /// <summary>
        /// initializes the underlying, hierarchical data elements
        /// </summary>
        /// <param name="obj1">first object</param>
        /// <param name="obj2">second object</param>
        /// <param name="propDesc">property set descriptor</param>
        private void initialize(object obj1, object obj2, PropertySetsDescriptor propDesc)
        {
            this.initialize();
            this.initializeObjects(obj1, obj2);
            // The descriptor's name replaces the localized default set by initialize().
            this.Name = propDesc.Name;
            this.DisplayName = propDesc.DisplayName;
            this.Description = propDesc.Description;

            // Set the Propety Set ObjectProperties
            object value = propDesc.getPropertyValue(obj1);
            // A missing property set is stored as ObjectId.Null, because unboxing a null value
            // into ObjectId would throw.
            m_propSetObjProps1.PropertySet = (value == null) ? ObjectId.Null : (ObjectId)value;
            value = propDesc.getPropertyValue(obj2);
            m_propSetObjProps2.PropertySet = (value == null) ? ObjectId.Null : (ObjectId)value;
        }

        /// <summary>
        /// initializes the objects we manage
        /// </summary>
        /// <param name="obj1">object 1</param>
        /// <param name="obj2">object 2</param>
        private void initializeObjects(object obj1, object obj2)
        {
            if (this.ParentProvider != null)
            {
                // With a parent provider, each object is paired with the parent's object
                // properties at the same index (0 or 1).
                m_propSetObjProps1 = new PropertySetObjectProperties(obj1, this.ParentProvider.objectPropertiesAt(0));
                m_propSetObjProps2 = new PropertySetObjectProperties(obj2, this.ParentProvider.objectPropertiesAt(1));
            }
            else
            {
                m_propSetObjProps1 = new PropertySetObjectProperties(obj1);
                m_propSetObjProps2 = new PropertySetObjectProperties(obj2);
                // Without a parent, the common properties are transferred here instead.
                this.transferCommonProperties();
            }
            // Aliasing the base-class fields to the property-set objects makes base logic and this
            // class read and write the same instances.
            m_objProps1 = m_propSetObjProps1;
            m_objProps2 = m_propSetObjProps2;
        }

        #endregion

        #region IPropertySet methods

        /// <summary>
        /// does the property set provider represent equivalent property settings?
        /// </summary>
        public override bool arePropertiesEquivalent()
        {
            if (this.collectPropertyDescriptors() == false)
                return false;
            ArrayList pds = m_objProps1.PropertyDescriptors;
            // With no descriptors there is nothing to compare, so the objects count as equivalent.
            if (pds == null || pds.Count == 0)
                return true;

            // get the first object property set
            // and the second object's property set
            // if one's null and not the other then they're different
            // and not equivalent
            bool isEquivalent = true;
            ObjectId propSet1Id = this.m_propSetObjProps1.PropertySet;
            // If exactly one object lacks a property set, the two cannot match.
            if (propSet1Id.IsNull != m_propSetObjProps2.PropertySet.IsNull)
                return false;

            TransactionManager txMgr1 = PropertyUtilities.getTransactionManager(this.m_propSetObjProps1.PropertySet);
            TransactionManager txMgr2 = PropertyUtilities.getTransactionManager(this.m_propSetObjProps2.PropertySet);
            // Each property set gets its own transaction manager, since the two objects can belong
            // to different drawing databases.
            Transaction topLevelTransaction1 = PropertyUtilities.startTransaction(txMgr1), topLevelTransaction2 = PropertyUtilities.startTransaction(txMgr2);

            DBObject propSet1DBObj = null;
            DBObject propSet2DBObj = null;
            try
            {
                // get both property set objects
                propSet1DBObj = PropertyUtilities.getObject(this.m_propSetObjProps1.PropertySet, txMgr1);
                propSet2DBObj = PropertyUtilities.getObject(this.m_propSetObjProps2.PropertySet, txMgr2);

                // cast the objects to PropertySet instances
                PropertySet propSet1 = propSet1DBObj as PropertySet;
                PropertySet propSet2 = propSet2DBObj as PropertySet;

                isEquivalent = impArePropertiesEquivalent(propSet1, propSet2);

                // Transactions are committed in the reverse of the order they were started.
                PropertyUtilities.commit(topLevelTransaction2);
                PropertyUtilities.commit(topLevelTransaction1);
            }
            catch (Exception)
            {
                // Both transactions are aborted, in reverse order, before the exception is passed
                // on.
                PropertyUtilities.abort(topLevelTransaction2);
                PropertyUtilities.abort(topLevelTransaction1);
                // A bare throw keeps the original stack trace.
                throw;  // rethrow the exception
            }
            finally
            {
                // ensure both objects are released
                PropertyUtilities.disposeOfObject(propSet2DBObj);
                PropertyUtilities.disposeOfObject(propSet1DBObj);

                // ensure both topLevelTransactions are properly handled
                PropertyUtilities.dispose(topLevelTransaction2);
                PropertyUtilities.dispose(topLevelTransaction1);
            }

            return isEquivalent;
        }

        /// <summary>
        /// collect the values of this provider (either the differences or all values)
        /// </summary>
        public override bool collectValues()
        {
            if (this.collectPropertyDescriptors() == false)
                return false;
            ArrayList pds = m_objProps1.PropertyDescriptors;
            // With no descriptors there is nothing to collect, which still counts as success.
            if (pds == null || pds.Count == 0)
                return true;

            // collect all the subordinate properties
            bool areValuesCollected = this.m_propSetObjProps1.collectValues();
            // The &= lets the second collection run even when the first fails; the result is false
            // if either fails.
            areValuesCollected &= this.m_propSetObjProps2.collectValues();

            // remove the same properties
            if (this.DifferencesOnly == true)
            {
                ArrayList pdsToRemove = new ArrayList(pds.Count);
                foreach (PropertySetDescriptor pd in pds)
                {
                    object value1 = this.m_propSetObjProps1.PropertyValues[pd];
                    object value2 = this.m_propSetObjProps2.PropertyValues[pd];
                    if (PropertyUtilities.valuesAreEqual(value1, value2, pd) == true)
                    {
                        this.m_propSetObjProps1.removeProperty(pd);
                        this.m_propSetObjProps2.removeProperty(pd);

                        // remove the descriptor out of the list
                        // we'll process the list later and remove it
                        pdsToRemove.Add(pd);
                    }
                }
                
                // remove the set content descriptors
                foreach (PropertySetDescriptor psd in pdsToRemove)
                {
                    // Removal is deferred to this second loop because changing pds inside the
                    // foreach above would invalidate its enumerator.
                    pds.Remove(psd);
                }
            }

            return areValuesCollected;
        }

        /// <summary>
        /// collects the common property descriptors between the two element types
        /// </summary>
        public override bool collectPropertyDescriptors()
        {
            // Descriptors are built only once; a non-null list on the first object means both
            // lists are already set.
            if (m_objProps1.PropertyDescriptors != null)
                return true;

            ArrayList propertyDescs = createPropertyDescriptorsFromSets();
            // Both objects share one descriptor list instance, so the removals in collectValues
            // apply to both at once.
            m_propSetObjProps1.PropertyDescriptors = propertyDescs;
            m_propSetObjProps2.PropertyDescriptors = propertyDescs;
            return true;
        }

        /// <summary>
        /// create a list of property descriptors from the property
        /// set definitions
        /// </summary>
        /// <returns>the list of property descriptors</returns>
        private ArrayList createPropertyDescriptorsFromSets()
        {
            ArrayList propSetDescs = new ArrayList();
            // Both calls add into the same list, each tagged with its own object index.
            m_propSetObjProps1.createPropertyDescriptors(ObjectIndex.Object1, this.ObjectCount, ref propSetDescs);
            m_propSetObjProps2.createPropertyDescriptors(ObjectIndex.Object2, this.ObjectCount, ref propSetDescs);

            // remove all non-visible property descriptors
            ArrayList visiblePropDescs = new ArrayList();
            // Only visible descriptors are kept for comparison and collection.
            foreach (PropertySetDescriptor psd in propSetDescs)
            {
                if (psd.IsVisible == true)
                    visiblePropDescs.Add(psd);
            }

            return visiblePropDescs;
        }

        /// <summary>
        /// implementation of are properties equivalent
        /// release and broken out for cleaner exception handling
        /// and cleanup
        /// </summary>
        /// <param name="propSet1">first object's property set</param>
        /// <param name="propSet2">second object's property set</param>
        /// <returns>true if all compared values are equal</returns>
        private bool impArePropertiesEquivalent(PropertySet propSet1, PropertySet propSet2)
        {
            foreach(PropertySetDescriptor psd in m_propSetObjProps1.PropertyDescriptors)
            {
                // Descriptors not marked for comparison never affect the result.
                if (psd.UsedInCompare == false)
                    continue;

                // get the two values
                object value1 = null;
                object value2 = null;
                // A failed read is ignored on purpose, so that value stays null and is compared as
                // null.
                try
                {
                    psd.getValue(propSet1, m_propSetObjProps1.Index, ref value1);
                    psd.getValue(propSet2, m_propSetObjProps2.Index, ref value2);
                }
                catch
                {
                }
                
                if (PropertyUtilities.valuesAreEqual(value1, value2, psd) == false)
                    return false;
            }
            return true;
        }

        #endregion

    }
}
