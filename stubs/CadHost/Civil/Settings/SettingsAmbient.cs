// Stand-in for the civil layer's ambient settings of a drawing (Autodesk.Civil.Settings.SettingsAmbient):
// the settings found under one path of the settings root.
namespace Autodesk.Civil.Settings
{
    public class SettingsAmbient
    {
        protected internal SettingsAmbient(SettingsRoot root, string path)
        {
            Root = root;
            Path = path;
        }

        internal SettingsRoot Root { get; }
        internal string Path { get; }
    }
}
