/*
 * Holds the plug-in's user settings as strings in one shared instance. Each property reads and
 * writes the settings indexer under its own name. The settings tabs reach that same indexer with a
 * box's Tag as the key, so a property name and the Tag that points to it must match exactly. A
 * setter changes only the value in memory; the caller must call Save to keep it. Until the user
 * saves a value, the attribute's default is returned.
 */
namespace Pipes.Properties
{
    /// <summary>
    /// The plug-in's saved settings: the cover, the arc depth and the piece length (text with a dot
    /// decimal separator, parsed by Civil), the surface and parts list picked in "Ajustes", and the
    /// site, layers, styles and label sets picked in "Estilos". An empty name means none picked yet.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// ApplicationSettingsBase.Synchronized wraps the single instance so reads and writes from
        /// different threads are serialized. Every caller goes through Default, so a value one tab
        /// writes is seen by any later reader.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// User scoped, so the value is stored per user and can be written and saved at run time.
        /// The default "1.2" holds until the user saves another value.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1.2")]
        public string cover
        {
            get { return ((string)(this["cover"])); }
            // Writing here does not persist the value; Styles.InitCombo and Style_SelectionChanged
            // call Save right after each write they make.
            set { this["cover"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        public string arcia
        {
            get { return ((string)(this["arcia"])); }
            set { this["arcia"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("6")]
        public string lengthTube
        {
            get { return ((string)(this["lengthTube"])); }
            set { this["lengthTube"] = value; }
        }

        /// <summary>
        /// Empty by default, so a new user has no surface until one is picked.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string surfaceRef
        {
            get { return ((string)(this["surfaceRef"])); }
            set { this["surfaceRef"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string catalog
        {
            get { return ((string)(this["catalog"])); }
            set { this["catalog"] = value; }
        }

        /// <summary>
        /// Stays empty even after InitCombo runs. The first site entry has an empty name, so saving
        /// the first name writes "" again, and the no-site entry is the one selected.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string alignSite
        {
            get { return ((string)(this["alignSite"])); }
            set { this["alignSite"] = value; }
        }

        /// <summary>
        /// Unlike the style settings, this default is "0", not empty, so Styles.InitCombo never
        /// saves the first layer here. It selects "0" when the layer list holds it and otherwise
        /// shows the first layer without saving it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string alignLayer
        {
            get { return ((string)(this["alignLayer"])); }
            set { this["alignLayer"] = value; }
        }

        /// <summary>
        /// Example: with this setting empty and the drawing's styles listed as A then B, InitCombo
        /// saves A while filling the box and then selects A.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string alignStyle
        {
            get { return ((string)(this["alignStyle"])); }
            set { this["alignStyle"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string alignLabel
        {
            get { return ((string)(this["alignLabel"])); }
            set { this["alignLabel"] = value; }
        }

        /// <summary>
        /// Same "0" default as alignLayer, with the same effect in InitCombo.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string profileSurfaceLayer
        {
            get { return ((string)(this["profileSurfaceLayer"])); }
            set { this["profileSurfaceLayer"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string profileSurfaceStyle
        {
            get { return ((string)(this["profileSurfaceStyle"])); }
            set { this["profileSurfaceStyle"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string profileSurfaceLabel
        {
            get { return ((string)(this["profileSurfaceLabel"])); }
            set { this["profileSurfaceLabel"] = value; }
        }

        /// <summary>
        /// Same "0" default as alignLayer, with the same effect in InitCombo.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string profileRasanteLayer
        {
            get { return ((string)(this["profileRasanteLayer"])); }
            set { this["profileRasanteLayer"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string profileRasanteStyle
        {
            get { return ((string)(this["profileRasanteStyle"])); }
            set { this["profileRasanteStyle"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string profileRasanteLabel
        {
            get { return ((string)(this["profileRasanteLabel"])); }
            set { this["profileRasanteLabel"] = value; }
        }

        /// <summary>
        /// Empty by default, so InitCombo saves the first band set name it lists.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string profileViewBand
        {
            get { return ((string)(this["profileViewBand"])); }
            set { this["profileViewBand"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string profileViewStyle
        {
            get { return ((string)(this["profileViewStyle"])); }
            set { this["profileViewStyle"] = value; }
        }
    }
}
