/*
 * Creates NotesAndDocsPropertyProvider instances for pairs of object ids whose objects qualify for
 * the Documentation group.
 */
using Autodesk.Aec.PropertyManagement;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
    public class NotesAndDocsPropertyProviderFactory : IPropertyProviderFactory
    {
        /// <summary>
        /// One qualifying side is enough, so a pair where only one object passes isValid still gets
        /// a provider; two nulls or two unsuitable objects give null.
        /// </summary>
        public IPropertyProvider createProvider(object object1, object object2, IPropertyProvider parent)
        {
            if ((null != object1) || (null != object2))
            {
                if (isValid(object1) || isValid(object2))
                {
                    return new NotesAndDocsPropertyProvider(object1, object2, parent);
                }
            }

            return null;
        }

        public PropertyCollectionBehaviorType Behavior { get { return PropertyCollectionBehaviorType.TypeSpecific; } }

        /// <summary>
        /// A new list is built on every read, holding the AutoCAD and Aec ObjectId types.
        /// </summary>
        public System.Collections.ArrayList SupportedTypes
        {
            get
            {
                System.Collections.ArrayList supportedCOMTypes = new System.Collections.ArrayList();
                supportedCOMTypes.Add(typeof(Autodesk.AutoCAD.DatabaseServices.ObjectId));
                supportedCOMTypes.Add(typeof(Autodesk.Aec.DatabaseServices.ObjectId));

                return supportedCOMTypes;
            }
        }

        /// <summary>
        /// Accepts an AutoCAD ObjectId directly or an Aec ObjectId through its Id, and rejects
        /// anything else and null ids. It then applies NotesAndDocsProperties.supportsType to the
        /// type that PropertyUtilities.getType reports for the original object.
        /// </summary>
        protected static bool isValid(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            Autodesk.AutoCAD.DatabaseServices.ObjectId objectId = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
            if (PropertyUtilities.isObjectId(obj))
            {
                objectId = (Autodesk.AutoCAD.DatabaseServices.ObjectId)obj;
            }
            else if(PropertyUtilities.isAecObjectId(obj))
            {
                Autodesk.Aec.DatabaseServices.ObjectId aecObjectId = obj as Autodesk.Aec.DatabaseServices.ObjectId;
                objectId = aecObjectId.Id;
            }
            else
            {
                return false;
            }

            if (objectId.IsNull)
            {
                return false;
            }

            return NotesAndDocsProperties.supportsType(PropertyUtilities.getType(obj));
        }
    }
}
