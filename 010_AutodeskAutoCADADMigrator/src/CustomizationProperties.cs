/*
 * Defines the wrapper types that describe objects for comparison. PropertyValuePair ties a
 * reflected member to the ObjectProps wrapping its value. ObjectProps is the base for wrappers
 * that keep the object, a display name and a brief text form.
 */
using System;
using Autodesk.AutoCAD.Customization;
using System.Reflection;

namespace Autodesk.AutoCAD.ADMigrator
{
    public class PropertyValuePair
    {
        public MemberInfo Name { get; set; }

        public ObjectProps PropertyInfo { get; set; }

        public PropertyValuePair(MemberInfo name, ObjectProps value)
        {
            this.Name = name;
            this.PropertyInfo = value;
        }
    }

    /// <summary>
    /// The ObjectProps can represent an object with properties.(1) customization element; (2) String;(3) Array of object;(4)
    /// Array of String;
    /// </summary>
    public abstract class ObjectProps
    {
        /// <summary>
        /// Set only by the constructors and exposed read-only through TheObject. Name, by contrast,
        /// can be changed later.
        /// </summary>
        private object m_obj;

        public object TheObject
        {
            get { return m_obj; }
        }

        public string Name { get; set; }

        public abstract string GetBriefString();

        public ObjectProps(string name, object obj) 
        {
            this.m_obj = obj;
            this.Name = name;
        }

        /// <summary>
        /// Name starts as an empty string, not null, so code that builds text from it does not need
        /// a null check.
        /// </summary>
        public ObjectProps(object obj)
        {
            this.m_obj = obj;
            this.Name = "";
        }
    }
}
