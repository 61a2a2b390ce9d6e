using System.Collections.Generic;
using System.Linq;
using Trimble.Vce.Core.Components;
using Trimble.Vce.Geometry;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aecc.Trimble.Import
{
    /// <summary>
    /// A named entity that carries its position in the source and the creation parameters it was
    /// given.
    /// </summary>
    public class Subassembly : AEntity
    {
        #region Public Members

        /// <summary>
        /// Construct a new subassembly using the name and source id.
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="sourceId">TBC subassembly id</param>
        public Subassembly(string name, int sourceId)
            : base(name)
        {
            // The source id is zero-based and is fixed once the object is built. It has no setter.
            m_SourceId = sourceId;
        }

        /// <summary>
        /// Source id used in TBC to identify this subassembly.  It is 0 based index.
        /// </summary>
        public int SourceId
        {
            get { return m_SourceId; }
        }

        /// <summary>
        /// Dictionary of creation parameters including name/value pairs from TBC.
        /// </summary>
        public Dictionary<string, string> Properties
        {
            // The dictionary is stored by reference. It stays null until it is assigned.
            set { m_Properties = value; }
            get { return m_Properties; }
        }
        #endregion

        #region Private Data

        private int m_SourceId;
        private Dictionary<string, string> m_Properties;

        #endregion
    }
}
