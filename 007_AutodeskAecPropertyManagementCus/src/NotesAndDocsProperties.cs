/*
 * Supplies a Documentation group for database objects with two properties: the object's standard
 * note and the ids of the reference documents attached to it. NotesAndDocsProperties lists
 * NoteContentDescriptor and ReferenceDocsContentDescriptor and decides through supportsType which
 * types qualify. Both descriptors swallow exceptions raised while reading and return null for
 * objects that are not DBObjects.
 */
using Autodesk.Aec.PropertyManagement;
using System;
namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
    public class NotesAndDocsProperties : _GSimpleObjectProperties<Autodesk.AutoCAD.DatabaseServices.DBObject>
    {
        internal enum Constants : int
        {
            IDS_AECXBASE_OPM_CATEGORY_DOCUMENTATION = 21486
        }
        public NotesAndDocsProperties()
        {
        }
        public NotesAndDocsProperties(object obj)
            : base(obj)
        {
        }
        public NotesAndDocsProperties(object obj, IObjectProperties parent)
            : base(obj, parent)
        {
        }

        /// <summary>
        /// Besides returning the localized caption, this assigns Name as a side effect each time
        /// the caption is requested.
        /// </summary>
        protected override string getLocalString()
        {
            Name = "Documentation";
            LocalizableString localstring = new LocalizableString(LocalizableString.CommonResourceDll.APXBase, (int)Constants.IDS_AECXBASE_OPM_CATEGORY_DOCUMENTATION);
            return localstring.LocalText;
        }

        protected override void addPropertyDescriptors()
        {
            m_properties.Add(new NoteContentDescriptor());
            m_properties.Add(new ReferenceDocsContentDescriptor());
        }

        /// <summary>
        /// IsSubclassOf is strict, so DBObject itself is rejected and only derived types are
        /// considered; types derived from ReferenceDocument are excluded from the group.
        /// </summary>
        public static bool supportsType(System.Type type)
        {
            return type.IsSubclassOf(typeof(Autodesk.AutoCAD.DatabaseServices.DBObject)) &&
                !type.IsSubclassOf(typeof(Autodesk.Aec.DatabaseServices.ReferenceDocument));
        }
    }

    public class NoteContentDescriptor : SimplePropertyDescriptor, IPropertyValueProvider
    {
        public NoteContentDescriptor()
        {
            this.Name = "Notes";
            this.DisplayName = StringResourceManager.GetString(Name);
            this.Description = DisplayName;
            this.CompareType = CompareType.EditableText;
            this.ValueProvider = this;
        }

        #region IPropertyValueProvider Members

        /// <summary>
        /// An empty note gives null, so objects without a note show no value, and any exception
        /// from reading the note is swallowed with the same result.
        /// </summary>
        public virtual object getPropertyValue(object obj)
        {
            if (ClassValidator.isDerivedFrom(obj, typeof(Autodesk.AutoCAD.DatabaseServices.DBObject)))
            {
                try
                {
                    Autodesk.AutoCAD.DatabaseServices.DBObject dbObj = (Autodesk.AutoCAD.DatabaseServices.DBObject)obj;
                    string nStrings = Autodesk.Aec.DatabaseServices.TextNote.GetStandardNote( dbObj );
                    if (nStrings != string.Empty) 
                    { 
                        return nStrings; 
                    }
                }
                catch {}
            }

            return null;
        }

        #endregion
    }

    public class ReferenceDocsContentDescriptor : SimplePropertyDescriptor, IPropertyValueProvider
    {
        public ReferenceDocsContentDescriptor()
        {
            this.Name = "ReferenceDocuments";
            this.DisplayName = StringResourceManager.GetString(Name);
            this.Description = DisplayName;
            this.CompareType = CompareType.EditableText;
            this.ValueProvider = this;
        }

        #region IPropertyValueProvider Members

        /// <summary>
        /// Collects the reference document ids found in the object's extension dictionary, under
        /// the sub-dictionary named by ReferenceDocument.ExtensionDictionaryName. An object with no
        /// extension dictionary or no such entry returns an empty collection, not null. Null comes
        /// back only for non-DBObjects or when getting the transaction manager or starting the
        /// transaction throws.
        /// </summary>
        public virtual object getPropertyValue(object obj)
        {
            if (ClassValidator.isDerivedFrom(obj, typeof(Autodesk.AutoCAD.DatabaseServices.DBObject)))
            {
                try
                {
                    Autodesk.AutoCAD.DatabaseServices.DBObject dbObj = (Autodesk.AutoCAD.DatabaseServices.DBObject)obj;
                    Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection refCollection = new Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection();
                    Autodesk.AutoCAD.DatabaseServices.TransactionManager tm = PropertyUtilities.getTransactionManager( dbObj.ObjectId );
                    // The transaction is committed after a full walk, aborted if any step throws,
                    // and disposed either way; ids gathered before a failure are still returned.
                    Autodesk.AutoCAD.DatabaseServices.Transaction tr = PropertyUtilities.startTransaction( tm );
                    try
                    {
                        Autodesk.AutoCAD.DatabaseServices.ObjectId extDictId = dbObj.ExtensionDictionary;
                        if (extDictId.IsNull == false && extDictId.IsErased == false)
                        {
                            // GetObject opens the object read-only, with openErased and
                            // forceOpenOnLockedLayer both false.
                            Autodesk.AutoCAD.DatabaseServices.DBObject extDictObj = tm.GetObject( extDictId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead, false, false );
                            Autodesk.AutoCAD.DatabaseServices.DBDictionary extDictDB = extDictObj as Autodesk.AutoCAD.DatabaseServices.DBDictionary;

                            if ( null != extDictDB )
                            {
                                Autodesk.AutoCAD.DatabaseServices.ObjectId aecDictId = extDictDB.GetAt(Autodesk.Aec.DatabaseServices.ReferenceDocument.ExtensionDictionaryName);
                                if (aecDictId.IsValid)
                                {
                                    Autodesk.AutoCAD.DatabaseServices.DBObject aecDictObject = tm.GetObject(aecDictId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead, false, false);
                                    extDictDB = aecDictObject as Autodesk.AutoCAD.DatabaseServices.DBDictionary;
                                    foreach (Autodesk.AutoCAD.DatabaseServices.DBDictionaryEntry entry in extDictDB)
                                    {
                                        // Each entry's value is read as an ObjectId and opened;
                                        // only ReferenceDocument objects contribute their ids.
                                        System.Collections.DictionaryEntry de = (System.Collections.DictionaryEntry)entry;
                                        Autodesk.AutoCAD.DatabaseServices.DBObject dbObject = tm.GetObject( (Autodesk.AutoCAD.DatabaseServices.ObjectId)de.Value, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead, false, false );

                                        if (dbObject is Autodesk.Aec.DatabaseServices.ReferenceDocument)
                                        {
                                            Autodesk.Aec.DatabaseServices.ReferenceDocument refDoc = dbObject as Autodesk.Aec.DatabaseServices.ReferenceDocument;
                                            refCollection.Add( refDoc.ObjectId );
                                        }
                                    }
                                }
                            }
                        }
                        PropertyUtilities.commit(tr);
                    }
                    catch
                    {
                        PropertyUtilities.abort(tr);
                    }
                    finally
                    {
                        PropertyUtilities.dispose(tr);
                    }

                    // Reached after the transaction is disposed, whether it was committed or
                    // aborted.
                    return refCollection;
                }
                catch {}
            }

            return null;
        }

        #endregion
    }
}
