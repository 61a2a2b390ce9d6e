// Stand-in for the civil layer's settings root of a drawing (Autodesk.Civil.Settings.SettingsRoot):
// it hands out one settings object of each type.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Autodesk.Civil.Settings
{
    public class SettingsRoot
    {
        private readonly Dictionary<Type, SettingsAmbient> settings = new Dictionary<Type, SettingsAmbient>();

        internal SettingsRoot() { }

        public T GetSettings<T>() where T : SettingsAmbient
        {
            if (!settings.TryGetValue(typeof(T), out SettingsAmbient found))
                settings[typeof(T)] = found = (T)Activator.CreateInstance(typeof(T),
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { this }, null);
            return (T)found;
        }
    }
}
