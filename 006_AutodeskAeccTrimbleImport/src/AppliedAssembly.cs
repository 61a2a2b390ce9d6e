/*
 * Represents an assembly placed at one station of a corridor and holds its applied subassemblies
 * in insertion order. Corridor filters assemblies by Station when gathering points and asks each
 * one to collect link codes.
 */
using System.Collections.Generic;

namespace Autodesk.Aecc.Trimble.Import
{
    public class AppliedAssembly : AEntity
    {
        public AppliedAssembly(string name) : base(name)
        {
            m_Station = 0d;
            m_SourceId = 0;
        }
        /// <summary>
        /// Appends in call order; duplicates are kept.
        /// </summary>
        public void AddSubassembly(AppliedSubassembly subAssy)
        {
            m_Subassemblies.Add(subAssy);
        }

        /// <summary>
        /// Appends into the caller's list by asking each subassembly in turn, so one list can
        /// gather codes across many assemblies.
        /// </summary>
        public void PopulateLinkCodes(List<string> codes)
        {
            foreach (AppliedSubassembly appSub in m_Subassemblies)
            {
                appSub.PopulateLinkCodes(codes);
            }
        }

        // Public Properties
        public int SourceId
        {
            get { return m_SourceId; }
        }

        public List<AppliedSubassembly> Subassemblies
        {
            get { return m_Subassemblies; }
        }
        
        //Station
        public double Station
        {
            get { return m_Station; }
            set { m_Station = value; }
        }

        /// <summary>
        /// Always 0 within this class, since it has no setter and the constructor sets it to 0.
        /// </summary>
        private int m_SourceId;
        private double m_Station;
        private List<AppliedSubassembly> m_Subassemblies = new List<AppliedSubassembly>();
    }
}
