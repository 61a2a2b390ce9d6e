/*
 * Carries the five inputs of one channel reach that TravelTime_ChannelFlow reads: flow area,
 * wetted perimeter, flow length, Manning's n and slope. The class only stores values set through a
 * constructor or the properties. They are checked only when the calculation runs, which rejects a
 * reach whose slope is outside (0, 1) or whose other values are not above zero.
 */
using System;

namespace ZenroVia
{
    public class BelretecChannelFlowData
    {
        // Constructs
        public BelretecChannelFlowData()
        {
            // The default object holds only zeros, which TravelTime_ChannelFlow rejects, so every
            // value has to be set before the reach is used.
            m_AreaSqFeet = 0;
            m_FlowLengthFeet = 0;
            m_ManningsN = 0;
            m_Slope = 0;
            m_WetPerimeterFeet = 0;

        }

        public BelretecChannelFlowData(double AreaSqFeet, double FlowLengthFeet, double ManningsN, double Slope, double WetPerimeterFeet)
        {
            m_AreaSqFeet = AreaSqFeet;
            m_FlowLengthFeet = FlowLengthFeet;
            m_ManningsN = ManningsN;
            m_Slope = Slope;
            m_WetPerimeterFeet = WetPerimeterFeet;

        }

        // Properties
        public double AreaSqFeet
        {
            get { return m_AreaSqFeet; }
            set { m_AreaSqFeet = value; }
        }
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
        public double Slope
        {
            get { return m_Slope; }
            set { m_Slope = value; }
        }
        public double WetPerimeterFeet
        {
            get { return m_WetPerimeterFeet; }
            set { m_WetPerimeterFeet = value; }
        }

        // Overrides

        public override bool Equals(Object obj)
        {
            BelretecChannelFlowData data = (BelretecChannelFlowData)obj;
            return ((this.m_AreaSqFeet.Equals(data.m_AreaSqFeet)) &&
        (this.m_FlowLengthFeet.Equals(data.m_FlowLengthFeet)) &&
        (this.m_ManningsN.Equals(data.m_ManningsN)) &&
        (this.m_Slope.Equals(data.m_Slope)) &&
        (this.m_WetPerimeterFeet.Equals(data.m_WetPerimeterFeet)));
        }

        public override int GetHashCode()
        {
            // Summing the field hashes gives equal objects equal hash codes, because Equals
            // compares the same five fields.
            return (this.m_AreaSqFeet.GetHashCode() +
        this.m_FlowLengthFeet.GetHashCode() +
        this.m_ManningsN.GetHashCode() +
        this.m_Slope.GetHashCode() +
        this.m_WetPerimeterFeet.GetHashCode());
        }

        // Member variables
        private double m_AreaSqFeet;
        private double m_FlowLengthFeet;
        private double m_ManningsN;
        private double m_Slope;
        private double m_WetPerimeterFeet;
    }

}
