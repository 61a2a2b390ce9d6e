/*
 * Holds one shallow concentrated flow segment, with its length, slope and surface type, for
 * TravelTime_ShallowConcentratedFlow, which uses the paved velocity coefficient only for kPaved.
 * Equality compares the three fields, and the hash code sums their hashes.
 */
using System;

namespace ZenroVia
{
    public class BelretecShallowConcentratedFlowData
    {
        /// <summary>
        /// kUnpaved takes the value 1, and any value other than kPaved is given the unpaved
        /// coefficient.
        /// </summary>
        public enum eSurfaceType
        {
            kPaved = 0,
            kUnpaved
        }

        // Constructs
        public BelretecShallowConcentratedFlowData()
        {
            // A default segment has zero length and slope, which the travel time checks reject, so
            // both must be set before use; its surface defaults to kPaved.
            m_FlowLengthFeet = 0;
            m_kSurfaceType = eSurfaceType.kPaved;
            m_Slope = 0;

        }

        public BelretecShallowConcentratedFlowData(double FlowLengthFeet, eSurfaceType kSurfaceType, double Slope)
        {
            m_FlowLengthFeet = FlowLengthFeet;
            m_kSurfaceType = kSurfaceType;
            m_Slope = Slope;

        }

        // Properties
        public double FlowLengthFeet
        {
            get { return m_FlowLengthFeet; }
            set { m_FlowLengthFeet = value; }
        }
        public eSurfaceType SurfaceType
        {
            get { return m_kSurfaceType; }
            set { m_kSurfaceType = value; }
        }
        public double Slope
        {
            get { return m_Slope; }
            set { m_Slope = value; }
        }

        // Overrides

        public override bool Equals(Object obj)
        {
            BelretecShallowConcentratedFlowData data = (BelretecShallowConcentratedFlowData)obj;
            return ((this.m_FlowLengthFeet.Equals(data.m_FlowLengthFeet)) &&
        (this.m_kSurfaceType.Equals(data.m_kSurfaceType)) &&
        (this.m_Slope.Equals(data.m_Slope)));
        }

        public override int GetHashCode()
        {
            return (this.m_FlowLengthFeet.GetHashCode() +
        this.m_kSurfaceType.GetHashCode() +
        this.m_Slope.GetHashCode());
        }

        // Member variables
        private double m_FlowLengthFeet;
        private eSurfaceType m_kSurfaceType;
        private double m_Slope;
    }

}
