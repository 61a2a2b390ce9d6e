/*
 * Abstract base that holds a name, set at construction and changeable later, for the imported
 * corridor objects derived from it.
 */
using System;

namespace Autodesk.Aecc.Trimble.Import
{
    public abstract class ADatabaseObject 
    {
        public ADatabaseObject(string name)
        {
            m_Name = name;
        }

        // Name
        public String Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        // data
        private string m_Name;
    }
}
