/*
 * Holds one sheet-flow segment, with its length, Manning's n, 2-year 24-hour rainfall and slope,
 * which TravelTime_SheetFlow turns into a travel time. The values are checked there, not here: n
 * must be in (0, 1], rainfall above zero and slope in (0, 1). Equality compares all four fields,
 * and the hash code sums their hashes.
 */
using System;

namespace ZenroVia
{
    public class BelretecSheetFlowData
    {
        // Constructs
        public BelretecSheetFlowData()
        {
            // All zero by default, so a segment built this way fails the n, rainfall and slope
            // checks until they are set.
            m_FlowLengthFeet = 0;
            m_ManningsN = 0;
            m_RainfallInches2Yr24Hr = 0;
            m_Slope = 0;

        }

        public BelretecSheetFlowData(double FlowLengthFeet, double ManningsN, double RainfallInches2Yr24Hr, double Slope)
        {
            m_FlowLengthFeet = FlowLengthFeet;
            m_ManningsN = ManningsN;
            // Rainfall enters the travel time as its square root and slope as its 0.4 power, in
            // the divisor, so both have to be positive.
            m_RainfallInches2Yr24Hr = RainfallInches2Yr24Hr;
            m_Slope = Slope;

        }

        // Properties
        public double FlowLengthFeet
        {
            get { return m_FlowLengthFeet; }
            set { m_FlowLengthFeet = value; }
        }
        public double ManningsN
        {
            get { return m_ManningsN; }
            set { m_ManningsN = value; }
        }
        public double RainfallInches2Yr24Hr
        {
            get { return m_RainfallInches2Yr24Hr; }
            set { m_RainfallInches2Yr24Hr = value; }
        }
        public double Slope
        {
            get { return m_Slope; }
            set { m_Slope = value; }
        }

        // Overrides

        public override bool Equals(Object obj)
        {
            BelretecSheetFlowData data = (BelretecSheetFlowData)obj;
            return ((this.m_FlowLengthFeet.Equals(data.m_FlowLengthFeet)) &&
        (this.m_ManningsN.Equals(data.m_ManningsN)) &&
        (this.m_RainfallInches2Yr24Hr.Equals(data.m_RainfallInches2Yr24Hr)) &&
        (this.m_Slope.Equals(data.m_Slope)));
        }

        public override int GetHashCode()
        {
            return (this.m_FlowLengthFeet.GetHashCode() +
        this.m_ManningsN.GetHashCode() +
        this.m_RainfallInches2Yr24Hr.GetHashCode() +
        this.m_Slope.GetHashCode());
        }

        // Member variables
        private double m_FlowLengthFeet;
        private double m_ManningsN;
        private double m_RainfallInches2Yr24Hr;
        private double m_Slope;
    }

}
