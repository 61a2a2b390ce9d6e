/*
 * Provides the Documentation group for database objects in the comparison, taking its contents and
 * its type test from NotesAndDocsProperties.
 */
using Autodesk.Aec.PropertyManagement;


namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
    public class NotesAndDocsPropertyProvider : _GSimplePropertyProvider<NotesAndDocsProperties, Autodesk.AutoCAD.DatabaseServices.DBObject>
    {
        public NotesAndDocsPropertyProvider(object obj1, object obj2, IPropertyProvider parentProvider) : base(obj1, obj2, parentProvider) { }
        public NotesAndDocsPropertyProvider() : base() { }

        protected override string getName()
        {
            return "Documentation";
        }

        /// <summary>
        /// The parent's display name is reused when a parent exists and its name is not empty.
        /// Otherwise the caption is loaded with the same APXBase resource id that
        /// NotesAndDocsProperties uses, so both carry the same label.
        /// </summary>
        protected override string getLocalString()
        {
            string localized = string.Empty;
            if( null != this.ParentProvider && this.ParentProvider.DisplayName != string.Empty )
            {
                localized = this.ParentProvider.DisplayName;
            }
            else
            {
                LocalizableString localstring = new LocalizableString(LocalizableString.CommonResourceDll.APXBase, (int)NotesAndDocsProperties.Constants.IDS_AECXBASE_OPM_CATEGORY_DOCUMENTATION);
                localized = localstring.LocalText;
            }

            return localized;
        }

        public override bool supportsType(System.Type type)
        {
            return NotesAndDocsProperties.supportsType(type);
        }
    }
}
