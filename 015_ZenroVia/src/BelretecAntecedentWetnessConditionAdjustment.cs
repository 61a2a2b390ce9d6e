using System;

namespace ZenroVia
{
    /// <summary>
    /// One row of the antecedent wetness table: the curve number under dry (I), normal (II) and
    /// wet (III) conditions.
    /// </summary>
    public class BelretecAntecedentWetnessConditionAdjustment
    {
        // Constructs
        public BelretecAntecedentWetnessConditionAdjustment(UInt32 Condition1, UInt32 Condition2, UInt32 Condition3)
        {
            m_Condition1 = Condition1;
            m_Condition2 = Condition2;
            m_Condition3 = Condition3;
        }

        // Properties
        public UInt32 Condition1
        {
            get { return m_Condition1; }
        }
        public UInt32 Condition3
        {
            get { return m_Condition3; }
        }

        // Member variables
        private UInt32 m_Condition1;
        private UInt32 m_Condition2;
        private UInt32 m_Condition3;
    }

}
