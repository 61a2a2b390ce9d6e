/*
 * Bundles the per-area inputs for curve-number runoff: a curve number, a wetness condition, total
 * and unconnected impervious fractions, plus a soil group, a flow type and two coefficients.
 * RunoffByWtCurveNumber_AssumedInitial pairs each instance with an area and reads the curve
 * number, wetness condition and both impervious values. Equality compares all eight fields, and
 * the hash code sums their hashes so equal objects hash alike.
 */
using System;

namespace ZenroVia
{
    public class BelretecHydroProperties
    {
        /// <summary>
        /// kHSGCount equals the number of values before it, kNoHSG included, and is not itself a
        /// soil group.
        /// </summary>
        public enum eHydrologicalSoilGroups
        {
            kNoHSG = 0,
            kA = 1,
            kB = 2,
            kC = 3,
            kD = 4,
            kHSGCount = 5
        };
        /// <summary>
        /// kFlowTypesCount is the number of values before it, kUnknownFlowType included, and is not
        /// a flow type.
        /// </summary>
        public enum eHydrologicalFlowType
        {
            kUnknownFlowType = 0,
            kSheetFlow = 1,
            kShallowConcentratedFlow = 2,
            kChannelFlow = 3,   // Used for all flow types that are designed by engineer and not natural
            kFlowTypesCount = 4,
        };

        /// <summary>
        /// Leaves every field at its default: zero numbers, kNoHSG and kUnknownFlowType, because
        /// each enum has 0 as its first member. A zero curve number and wetness condition fail the
        /// weighted runoff checks, so both must be set before use.
        /// </summary>
        public BelretecHydroProperties()
        {
            
        }

        public BelretecHydroProperties(double AntecedentWetnessConditions, UInt32 CurveNumber, double RunoffCoefficient, double ManningsCoefficient,
            eHydrologicalSoilGroups kHSG, eHydrologicalFlowType kFlowType, double ImperviousAreaPercent, double UnconnectedImperviousAreaPercent)
        {
            m_AntecedentWetnessConditions = AntecedentWetnessConditions;
            m_CurveNumber = CurveNumber;
            m_ImperviousAreaPercent = ImperviousAreaPercent;
            m_kFlowType = kFlowType;
            m_kHSG = kHSG;
            m_ManningsCoefficient = ManningsCoefficient;
            m_RunoffCoefficient = RunoffCoefficient;
            m_UnconnectedImperviousAreaPercent = UnconnectedImperviousAreaPercent;
        }

        // Properties
        public double AntecedentWetnessConditions
        {
            get { return m_AntecedentWetnessConditions; }
            set { m_AntecedentWetnessConditions = value; }
        }
        /// <summary>
        /// The weighted runoff method rejects values below 40, and
        /// CompositeCNFromUnconnectedImperviousArea rejects values above 100.
        /// </summary>
        public UInt32 CurveNumber
        {
            get { return m_CurveNumber; }
            set { m_CurveNumber = value; }
        }
        /// <summary>
        /// Despite the name, the calculations treat this as a fraction:
        /// UnconnectedImperviousAreaFactor multiplies it by 100 and accepts at most 0.3, that is 30
        /// percent.
        /// </summary>
        public double ImperviousAreaPercent
        {
            get { return m_ImperviousAreaPercent; }
            set { m_ImperviousAreaPercent = value; }
        }
        public eHydrologicalSoilGroups SoilGroup
        {
            get { return m_kHSG; }
            set { m_kHSG = value; }
        }
        public eHydrologicalFlowType FlowType
        {
            get { return m_kFlowType; }
            set { m_kFlowType = value; }
        }
        public double ManningsCoefficient
        {
            get { return m_ManningsCoefficient; }
            set { m_ManningsCoefficient = value; }
        }
        public double RunoffCoefficient
        {
            get { return m_RunoffCoefficient; }
            set { m_RunoffCoefficient = value; }
        }
        /// <summary>
        /// Also a fraction from 0 to 1 that is multiplied by 100 before use, so 0.6 means 60
        /// percent of the impervious area is unconnected.
        /// </summary>
        public double UnconnectedImperviousAreaPercent
        {
            get { return m_UnconnectedImperviousAreaPercent; }
            set { m_UnconnectedImperviousAreaPercent = value; }
        }

        // Overrides

        public override bool Equals(Object obj)
        {
            BelretecHydroProperties properties= (BelretecHydroProperties)obj;
            return ((this.m_AntecedentWetnessConditions.Equals(properties.m_AntecedentWetnessConditions)) &&
                (this.m_CurveNumber.Equals(properties.m_CurveNumber)) &&
                (this.m_ImperviousAreaPercent.Equals(properties.m_ImperviousAreaPercent)) &&
                (this.m_ManningsCoefficient.Equals(properties.m_ManningsCoefficient)) &&
                (this.m_RunoffCoefficient.Equals(properties.m_RunoffCoefficient)) &&
                (this.m_UnconnectedImperviousAreaPercent.Equals(properties.m_UnconnectedImperviousAreaPercent)) &&
                (this.m_kHSG.Equals(properties.m_kHSG)) &&
                (this.m_kFlowType.Equals(properties.m_kFlowType)));
        }

        public override int GetHashCode()
        {
            return (this.m_AntecedentWetnessConditions.GetHashCode() + 
                this.m_CurveNumber.GetHashCode() +
                this.m_ImperviousAreaPercent.GetHashCode() +
                this.m_ManningsCoefficient.GetHashCode() +
                this.m_RunoffCoefficient.GetHashCode() +
                this.m_UnconnectedImperviousAreaPercent.GetHashCode() +
                this.m_kHSG.GetHashCode() +
                this.m_kFlowType.GetHashCode());
        }

        // Member variables
        private double m_AntecedentWetnessConditions;
        private UInt32 m_CurveNumber;
        private double m_ImperviousAreaPercent;
        private eHydrologicalFlowType m_kFlowType;
        private eHydrologicalSoilGroups m_kHSG;
        private double m_ManningsCoefficient;
        private double m_RunoffCoefficient;
        private double m_UnconnectedImperviousAreaPercent;
    }

}
