// Stand-in for the CAD host's property-management framework: a display text, either given as
// such or named by a resource library and a string id. The host's resource libraries can't be
// had, so a text named by id reads as the library and the id ("AECXBASE#264").
namespace Autodesk.Aec.PropertyManagement
{
    public class LocalizableString
    {
        /// <summary>The host's resource libraries a text can be taken from.</summary>
        public enum CommonResourceDll
        {
            Custom,
            Common,
            PropertyManagement,
            CommandLine,
            sys16,
            APMW,
            APXBase,
            AECB,
            AECBASE,
            AECBX,
            AECSXBASE,
            AECXBASE,
            AecXBase,
            XBASE,
            ENTITYBASE,
            TRANS_AECOBJECTSDBRESOURCE_OBJECTCATEGORIES_ARX,
            TRANS_AECOBJECTSPROPERTIESDBRESOURCE_OBJECTPROPERTYMANAGER_ARX,
            TRANS_AECXARCHBASEDBRESOURCE_ARCHBASE_ARX
        }

        private string m_text;
        private CommonResourceDll m_dll;
        private uint m_id;

        public LocalizableString(string text)
        {
            m_text = text;
        }

        public LocalizableString(CommonResourceDll dll, uint id)
        {
            m_dll = dll;
            m_id = id;
        }

        public string LocalText
        {
            get { return m_text != null ? m_text : m_dll + "#" + m_id; }
        }

        public override string ToString()
        {
            return LocalText;
        }
    }
}
