/*
 * Implements curve-number runoff, adjustment of a curve number for wetness condition and
 * impervious cover, segment travel times and a rational-method peak discharge. Each public
 * calculation returns true only on success, passes its result back through a ref parameter, and on
 * bad input appends one localized line per problem to Emsg through MsgInvalidOutputFor. The
 * weighted runoff path runs AdjustCurveNumber, then CompositeCNFromUnconnectedImperviousArea with
 * UnconnectedImperviousAreaFactor, then RunoffBySCS_AssumedInitial into RunoffBySCS.
 * TimeOfConcentration adds three travel times into one total. The only state is the wetness
 * adjustment table, built on the first AdjustCurveNumber call and reused.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using ZenroVia.Resources;

namespace ZenroVia
{
    public class BelretecHydrologyCalculations
    {
        /// <summary>
        /// The adjustment table starts empty and AdjustCurveNumber fills it on first use, so no
        /// setup call is needed before the calculations.
        /// </summary>
        public BelretecHydrologyCalculations()
        {
            m_mapWetnessConditionAdjustments = new SortedDictionary<UInt32, BelretecAntecedentWetnessConditionAdjustment>();
        }

        /// <summary>
        /// Computes runoff as (P - Ia)^2 / ((P - Ia) + S), with P the rainfall, Ia the initial
        /// abstraction and S the maximum retention. Inputs are checked in the order rainfall,
        /// abstraction, retention, and only the first negative one is reported. For example, P = 3,
        /// Ia = 0.4 and S = 2 give 2.6^2 / 4.6 = 1.47 inches.
        /// </summary>
        public bool RunoffBySCS(double RainfallInches, double MaxRetentionInches, double InitialAbstractionInches, ref double RunoffInches, ref String Emsg)
        {
            bool bOutputGenerated = false;
            // Reset first so that a rejected call leaves zero runoff and not a value from an
            // earlier call.
            RunoffInches = 0;
            if(RainfallInches >= 0)
            {
                if(InitialAbstractionInches >= 0)
                {
                    if (MaxRetentionInches >= 0)
                    {
                        double sum = RainfallInches - InitialAbstractionInches;
                        // When the rainfall does not exceed the initial abstraction there is no
                        // runoff, yet the call still succeeds with 0. With sum above 0 and S at
                        // least 0, the divisor is positive.
                        if (sum > 0)
                        {
                            RunoffInches = Math.Pow(sum, 2) / (sum + MaxRetentionInches);
                        }
                        bOutputGenerated = true;
                    }
                    else
                    {
                        String MaxRetention = ZenroVia.Resources.ZenroVia.BELRETEC_HYDCALCSCS_STR_MAXiMUM_RETENTION;
                        Emsg += MsgInvalidOutputFor(MaxRetention);
                    }
                }
                else
                {
                    String InitAbst = ZenroVia.Resources.ZenroVia.BELRETEC_HYDCALCSCS_STR_INITIAL_ABSTRACTION;
                    Emsg += MsgInvalidOutputFor(InitAbst);
                }                
            }
            else
            {
                String Rainfall = ZenroVia.Resources.ZenroVia.BELRETEC_HYDCALCSCS_STR_RAINFALL;
                Emsg += MsgInvalidOutputFor(Rainfall);
            }            
            return bOutputGenerated;
        }

        /// <summary>
        /// Uses Ia = 0.2 S. A negative S therefore also makes Ia negative, and the message reported
        /// is the initial abstraction one, since that check runs first.
        /// </summary>
        public bool RunoffBySCS_AssumedInitial(double RainfallInches, double MaxRetentionInches, ref double RunoffInches, ref String Emsg)
        {
            double ia = 0.2 * MaxRetentionInches;
            return RunoffBySCS(RainfallInches, MaxRetentionInches, ia, ref RunoffInches, ref Emsg);
        }

        /// <summary>
        /// Accepts curve numbers 40 to 100, adjusts the number for the wetness condition and
        /// converts it to retention S = 1000 / CN - 10. For CN 80 at condition 2, S = 2.5 and Ia =
        /// 0.5, so 3 inches of rain give 2.5^2 / 5 = 1.25 inches of runoff. CN 100 gives S = 0, so
        /// all rain runs off. An out-of-range curve number leaves RunoffInches as it was.
        /// </summary>
        public bool RunoffByCurveNumber_AssumedInitial(double RainfallInches, UInt32 CurveNumber, ref double RunoffInches, UInt32 AntecedentWetnessCondition, ref String Emsg)
        {
            bool bOutputGenerated = false;
            if ((CurveNumber >= 40) && (CurveNumber <= 100))
            {
                UInt32 AdjustedCurveNumber = AdjustCurveNumber(CurveNumber, AntecedentWetnessCondition);
                // The (double) cast makes this a floating-point division; integer division would
                // turn 1000 / 80 into 12 and S into 2 instead of 2.5.
                double maxRetention = (1000 / (double)(AdjustedCurveNumber)) - 10;
                bOutputGenerated = RunoffBySCS_AssumedInitial(RainfallInches, maxRetention, ref RunoffInches, ref Emsg);
           }
            else
            {
                String CurveNo = ZenroVia.Resources.ZenroVia.BELRETEC_HYDCALCSCS_STR_CURVE_NUMBER;
                Emsg += MsgInvalidOutputFor(CurveNo);
            }
            return bOutputGenerated;
        }

        /// <summary>
        /// Maps a condition-2 curve number to condition 1 or 3 through a table keyed by the curve
        /// number divided by 5. The input comes back unchanged for condition 2, for any other
        /// condition value, and for a curve number whose key is not 1 to 20 (below 5, or 105 and
        /// up).
        /// </summary>
        public UInt32 AdjustCurveNumber(UInt32 Condition2CurveNumber, UInt32 AntecedentWetnessCondition)
        {   
            UInt32 adjustedCurveNumber = Condition2CurveNumber;
            // Builds the table once: every key from 1 to 20 sets a positive FiveLess, so all 20
            // rows are added and later calls skip this block.
            if (m_mapWetnessConditionAdjustments.Count != 20) {
                UInt32 FiveLess = 0;
                UInt32 FiveMore = 0;
                UInt32 TenMore = 0;
                for (UInt32 key = 1; key < 21; key++)
                {                    
                    // FiveMore is the row's own curve number, 5 times the key, for example 80 for
                    // key 16; the switch supplies the row's other two values.
                    FiveMore = 5 * key;
                    FiveLess = 0;
                    TenMore = 0;
                    switch (key)
                    {
                        case 1:
                            FiveLess = 2;
                            TenMore = 13;
                            break;
                        case 2:
                            FiveLess = 4;
                            TenMore = 22;
                            break;
                        case 3:
                            FiveLess = 6;
                            TenMore = 30;
                            break;
                        case 4:
                            FiveLess = 9;
                            TenMore = 37;
                            break;
                        case 5:
                            FiveLess = 12;
                            TenMore = 43;
                            break;
                        case 6:
                            FiveLess = 15;
                            TenMore = 50;
                            break;
                        case 7:
                            FiveLess = 18;
                            TenMore = 55;
                            break;
                        case 8:
                            FiveLess = 22;
                            TenMore = 60;
                            break;
                        case 9:
                            FiveLess = 26;
                            TenMore = 65;
                            break;
                        case 10:
                            FiveLess = 31;
                            TenMore = 70;
                            break;
                        case 11:
                            FiveLess = 35;
                            TenMore = 74;
                            break;
                        case 12:
                            FiveLess = 40;
                            TenMore = 78;
                            break;
                        case 13:
                            FiveLess = 45;
                            TenMore = 82;
                            break;
                        case 14:
                            FiveLess = 51;
                            TenMore = 85;
                            break;
                        case 15:
                            FiveLess = 57;
                            TenMore = 88;
                            break;
                        case 16:
                            FiveLess = 63;
                            TenMore = 91;
                            break;
                        case 17:
                            FiveLess = 70;
                            TenMore = 94;
                            break;
                        case 18:
                            FiveLess = 78;
                            TenMore = 96;
                            break;
                        case 19:
                            FiveLess = 87;
                            TenMore = 98;
                            break;
                        case 20:
                            FiveLess = 100;
                            TenMore = 100;
                            break;
                    }
                    if (FiveLess > 0)
                    {
                        BelretecAntecedentWetnessConditionAdjustment adjustment = new BelretecAntecedentWetnessConditionAdjustment(FiveLess, FiveMore, TenMore);
                        m_mapWetnessConditionAdjustments.Add(key,adjustment);
                    }
                }
            }

            // Integer division rounds down to the row, so 80 to 84 all use key 16, and a condition
            // 3 request for 83 returns the same value as one for 80.
            UInt32 AdjustmentKey = Condition2CurveNumber / 5;
            BelretecAntecedentWetnessConditionAdjustment adjustmentBy5;
            if (m_mapWetnessConditionAdjustments.TryGetValue(AdjustmentKey, out adjustmentBy5))
            {
                // Condition 2 keeps the input exactly, including curve numbers that are not
                // multiples of 5.
                switch (AntecedentWetnessCondition)
                {
                    case 1:
                        adjustedCurveNumber = adjustmentBy5.Condition1;
                        break;
                    case 2:
                        break;
                    case 3:
                        adjustedCurveNumber = adjustmentBy5.Condition3;
                        break;
                }
            }
            return adjustedCurveNumber;
        }

        /// <summary>
        /// The connected impervious fraction counts with CN 98: CN + fraction*(98 - CN), then
        /// truncated to a whole number. For example, 0.2 impervious with CN 70 gives 70+0.2*28 =
        /// 75.6, which becomes 75.
        /// </summary>
        public bool CompositeCNFromConnectedImperviousArea(double PercentImperviousArea, UInt32 PerviousAreaCurveNumber, ref UInt32 CompositeCurveNumber, ref String Emsg)
        {
            bool bOutputGenerated = false;
            // Starting at the pervious value means a rejected call returns the input curve number.
            CompositeCurveNumber = PerviousAreaCurveNumber;
            // The impervious share is a fraction from 0 to 1, not a percentage.
            if ((PercentImperviousArea >= 0) && (PercentImperviousArea <= 1))
            {
                if ((PerviousAreaCurveNumber >= 40) && (PerviousAreaCurveNumber <= 100))
                {
                        // The 98.0 literal keeps the subtraction in floating point, so a pervious
                        // CN of 99 or 100 adds a negative term and lowers the result instead of
                        // wrapping around as an unsigned value.
                        CompositeCurveNumber = (UInt32)(PerviousAreaCurveNumber + PercentImperviousArea * (98.0 - PerviousAreaCurveNumber));
                        bOutputGenerated = true;                    
                }
                else
                {
                    String CurveNo = ZenroVia.Resources.ZenroVia.BELRETEC_HYDCALCSCS_STR_CURVE_NUMBER;
                    Emsg += MsgInvalidOutputFor(CurveNo);
                }
            }
            else
            {
                String PercentImpervious = ZenroVia.Resources.ZenroVia.BELRETEC_HYDCALCSCS_STR_PERCENT_IMPERVIOUS_AREA;
                Emsg += MsgInvalidOutputFor(PercentImpervious);
            }
            return bOutputGenerated;
        }

        /// <summary>
        /// Returns the localized prefix, a space, the parameter name and a newline. Callers append
        /// it with +=, so several failures collect one line each, and a null Emsg simply becomes
        /// the first line.
        /// </summary>
        public String MsgInvalidOutputFor(String Parameter)
        {
            String msg = ZenroVia.Resources.ZenroVia.BELRETEC_HYDCALCSCS_STR_INVALID_INPUT_FOR;
            msg += " ";
            msg += Parameter;
            msg += "\n";
            return msg;
        }

        /// <summary>
        /// Both inputs are fractions. The unconnected share, as a percentage, sets a factor along
        /// three straight pieces that meet at 50 and 75: 100 at 0, 70 at 50, 60 at 75 and 45 at
        /// 100. The factor is then scaled by impervious percent / 30. For 0.6 unconnected and 0.2
        /// impervious: 60 + 0.4 * 15 = 66, then 66 / 30 * 20 = 44. The output is left unchanged
        /// when the call fails.
        /// </summary>
        public bool UnconnectedImperviousAreaFactor(double UnconnectedImperviousAreaPercent, double ImperviousAreaPercent, ref double UnconnectedImperviousAreaFactor, ref String Emsg)
        {
            bool bOutputGenerated = false;
            if(UnconnectedImperviousAreaPercent <= 1 && UnconnectedImperviousAreaPercent >= 0)
            {
                // Impervious fractions above 0.3 are rejected; at exactly 0.3 the scale impervious
                // percent / 30 equals 1.
                if(ImperviousAreaPercent <= 0.3)
                {
                    double imperviousAreaPercent = ImperviousAreaPercent * 100;
                    double unconnectedImperviousAreaPercent = UnconnectedImperviousAreaPercent * 100;
                    double factor = 0;
                    if(unconnectedImperviousAreaPercent >= 0 && unconnectedImperviousAreaPercent < 50)
                    {
                        factor = 70 + 0.6 * (50 - unconnectedImperviousAreaPercent);
                    }
                    else if(unconnectedImperviousAreaPercent >= 50 && unconnectedImperviousAreaPercent < 75)
                    {
                        factor = 60 + 0.4 * (75 - unconnectedImperviousAreaPercent);
                    }
                    else if (unconnectedImperviousAreaPercent >= 75 && unconnectedImperviousAreaPercent <= 100)
                    {
                        factor = 45 + 0.6 * (100 - unconnectedImperviousAreaPercent);
                    }
                    // For an accepted unconnected fraction one of the three pieces always applies
                    // and gives at least 45, so this holds for every input that passed the checks.
                    if (factor > 0)
                    {
                        UnconnectedImperviousAreaFactor = (factor / 30) * imperviousAreaPercent;
                        bOutputGenerated = true;

                    }
                }
                else
                {
                    String PercentImpervious = ZenroVia.Resources.ZenroVia.BELRETEC_HYDCALCSCS_STR_PERCENT_IMPERVIOUS_AREA;
                    Emsg += MsgInvalidOutputFor(PercentImpervious);
                }
            }
            else
            {
                String UnconnectedImpervious = ZenroVia.Resources.ZenroVia.BELRETEC_HYDCALCSCS_STR_UNCONNECTED_IMPERVIOUS_AREA;
                Emsg += MsgInvalidOutputFor(UnconnectedImpervious);
            }
            return bOutputGenerated;
        }

        /// <summary>
        /// Raises the pervious curve number by (upper - lower) / 100 times the factor from
        /// UnconnectedImperviousAreaFactor, with the pair of values chosen by the band the curve
        /// number falls in. For CN 75 and a factor of 44, the 73 to 77 band gives (82 - 75) / 100 =
        /// 0.07, so 75 + 3.08 = 78.08, truncated to 78. The impervious checks run first, so their
        /// message comes before any curve number message.
        /// </summary>
        public bool CompositeCNFromUnconnectedImperviousArea(double UnconnectedImperviousAreaPercent, double ImperviousAreaPercent, UInt32 PerviousAreaCurveNumber, ref UInt32 CompositeCurveNumber, ref String Emsg)
        {
            bool bOutputGenerated = false;
            CompositeCurveNumber = PerviousAreaCurveNumber;
            double unconnectedImperviousAreaFactor = 0;
            if(UnconnectedImperviousAreaFactor(UnconnectedImperviousAreaPercent, ImperviousAreaPercent, ref unconnectedImperviousAreaFactor, ref Emsg))
            { 
                double hsgAMinimumAdjustment = 0;
                double hsgADifference = 0;
                
                if (PerviousAreaCurveNumber >= 40 && PerviousAreaCurveNumber < 43)
                {
                    hsgADifference = 58;
                    hsgAMinimumAdjustment = 40;
                }
                else if(PerviousAreaCurveNumber >= 43 && PerviousAreaCurveNumber < 48)
                {
                    hsgADifference = 60.5;
                    hsgAMinimumAdjustment = 45;
                }
                else if (PerviousAreaCurveNumber >= 48 && PerviousAreaCurveNumber < 53)
                {
                    hsgADifference = 64;
                    hsgAMinimumAdjustment = 50;
                }
                else if (PerviousAreaCurveNumber >= 53 && PerviousAreaCurveNumber < 58)
                {
                    hsgADifference = 68;
                    hsgAMinimumAdjustment = 55;
                }
                else if (PerviousAreaCurveNumber >= 58 && PerviousAreaCurveNumber < 63)
                {
                    hsgADifference = 71;
                    hsgAMinimumAdjustment = 60;
                }
                else if (PerviousAreaCurveNumber >= 63 && PerviousAreaCurveNumber < 68)
                {
                    hsgADifference = 74.5;
                    hsgAMinimumAdjustment = 65;
                }
                else if (PerviousAreaCurveNumber >= 68 && PerviousAreaCurveNumber < 73)
                {
                    hsgADifference = 78;
                    hsgAMinimumAdjustment = 70;
                }
                else if (PerviousAreaCurveNumber >= 73 && PerviousAreaCurveNumber < 78)
                {
                    hsgADifference = 82;
                    hsgAMinimumAdjustment = 75;
                }
                else if (PerviousAreaCurveNumber >= 78 && PerviousAreaCurveNumber < 83)
                {
                    hsgADifference = 85.5;
                    hsgAMinimumAdjustment = 80;
                }
                else if (PerviousAreaCurveNumber >= 83 && PerviousAreaCurveNumber < 88)
                {
                    hsgADifference = 89;
                    hsgAMinimumAdjustment = 85;
                }
                else if (PerviousAreaCurveNumber >= 88 && PerviousAreaCurveNumber < 93)
                {
                    hsgADifference = 92;
                    hsgAMinimumAdjustment = 90;
                }
                else if (PerviousAreaCurveNumber >= 93 && PerviousAreaCurveNumber <= 100)
                {
                    // In the top band both values are 100, so the increase is zero and the input
                    // comes back unchanged while the call still succeeds.
                    hsgADifference = 100;
                    hsgAMinimumAdjustment = 100;
                }
                else
                {
                    String CurveNo = ZenroVia.Resources.ZenroVia.BELRETEC_HYDCALCSCS_STR_CURVE_NUMBER;
                    Emsg += MsgInvalidOutputFor(CurveNo);
                }
                // Every band sets a positive value, so this is false only when the curve number
                // was outside 40 to 100.
                if (hsgADifference > 0)
                {
                    double difference = (hsgADifference - hsgAMinimumAdjustment) / 100;
                    CompositeCurveNumber = (UInt32)((difference * unconnectedImperviousAreaFactor) + PerviousAreaCurveNumber);
                    bOutputGenerated = true;
                }
            }
            return bOutputGenerated;
        }

        /// <summary>
        /// Area-weights the adjusted curve numbers of all entries and runs the SCS method with Ia =
        /// 0.2 S on the result. Each entry's CN is adjusted first for its wetness condition and
        /// then for its unconnected impervious cover, and it is weighted by its share of the total
        /// area. The first invalid entry stops the loop and the call returns false. An empty list
        /// also returns false, with no message and zero runoff.
        /// </summary>
        public bool RunoffByWtCurveNumber_AssumedInitial(double RainfallInches, List<KeyValuePair<BelretecHydroProperties, double>> PropertyAreaPairs, ref double RunoffInches, ref String Emsg)
        {
            bool bOutputGenerated = false;
            RunoffInches = 0;
            double totalArea = 0;
            foreach (KeyValuePair<BelretecHydroProperties, double> Entry in PropertyAreaPairs)
            {
                // The total covers every entry before any weighting, so each weight is area /
                // total and the weights of a fully valid list add up to 1.
                totalArea += Entry.Value;
            }
            double CompositeCurveNumber = 0;
            bool bSuccess = false;
            foreach (KeyValuePair<BelretecHydroProperties, double> Entry in PropertyAreaPairs) 
            {
                BelretecHydroProperties properties = Entry.Key;
                UInt32 curveNumber = properties.CurveNumber;                
                // The cast drops the fraction of the stored double, so 2.7 is treated as condition
                // 2.
                UInt32 amwCondition = (UInt32)properties.AntecedentWetnessConditions;
                double unconnectedImperviousAreaPercent = properties.UnconnectedImperviousAreaPercent;
                double imperviousAreaPercent = properties.ImperviousAreaPercent;
                // The upper limit is applied later: CompositeCNFromUnconnectedImperviousArea
                // rejects any number, adjusted or not, that lies outside 40 to 100.
                if (curveNumber >= 40)
                {
                    if (amwCondition >= 1 && amwCondition <= 3)
                    {
                        UInt32 amwCurveNo;
                        amwCurveNo = AdjustCurveNumber(curveNumber, amwCondition);
                        double area = Entry.Value;
                        if(area > 0)
                        {
                            UInt32 partialCurveNumber = 0;
                            if (CompositeCNFromUnconnectedImperviousArea(unconnectedImperviousAreaPercent, imperviousAreaPercent, amwCurveNo, ref partialCurveNumber, ref Emsg))
                            {
                                bSuccess = true;
                                double product = (area / totalArea) * partialCurveNumber;
                                // The weighted terms are summed whole. For example, the parts
                                // 0.5*77 = 38.5 and 0.5*61 = 30.5 give 69.
                                CompositeCurveNumber += product;
                            }
                            else
                            {
                                // The partly summed CompositeCurveNumber is left as it is, and
                                // bSuccess being false keeps it from being used.
                                bSuccess = false;
                                break;
                            }
                        }
                        else
                        {
                            String WtdArea = ZenroVia.Resources.ZenroVia.BELRETEC_HYDCALCSCS_STR_AREA;
                            Emsg += MsgInvalidOutputFor(WtdArea);
                            bSuccess = false;
                            break;
                        }

                    }
                    else
                    {
                        String AMW = ZenroVia.Resources.ZenroVia.BELRETEC_HYDCALCSCS_STR_ANTECEDENT_WETNESS;
                        Emsg += MsgInvalidOutputFor(AMW);
                        bSuccess = false;
                        break;
                    }
                }
                else
                {
                    String CurveNo = ZenroVia.Resources.ZenroVia.BELRETEC_HYDCALCSCS_STR_CURVE_NUMBER;
                    Emsg += MsgInvalidOutputFor(CurveNo);
                    bSuccess = false;
                    break;
                }
            }
            if (bSuccess)
            {
                // Every weight is positive and every partial number is at least 40, so the sum is
                // at least 40 and the divisor is never zero; the 69 example gives S = 1000 / 69 -
                // 10 = 4.49.
                double maxRetention = (1000 / CompositeCurveNumber) - 10;
                bOutputGenerated = RunoffBySCS_AssumedInitial(RainfallInches, maxRetention, ref RunoffInches, ref Emsg);
            }
            return bOutputGenerated;

        }

        /// <summary>
        /// Adds the sheet-flow time 0.007 (n L)^0.8 / (P2^0.5 s^0.4) of each segment, in hours, to
        /// whatever TravelTime already holds. For n = 0.15, L = 100 ft, P2 = 3.5 in and s = 0.01,
        /// the time is 0.0611 / 0.2965 = 0.21 hours. The first invalid segment ends the call with
        /// false, but the times of earlier segments stay added. An empty list returns false with no
        /// message.
        /// </summary>
        public bool TravelTime_SheetFlow(List<BelretecSheetFlowData> SheetFlowDatas, ref double TravelTime, ref String Emsg)
        {
            bool bSuccess = false;
            foreach (BelretecSheetFlowData SheetFlowData in SheetFlowDatas)
            {
                bool bValidData = false;
                // Manning's n must lie in (0, 1] and slope in (0, 1); flow length is not checked
                // in this method.
                if (SheetFlowData.ManningsN > 0 && SheetFlowData.ManningsN <= 1)
                {
                    if (SheetFlowData.RainfallInches2Yr24Hr > 0)
                    {
                        if (SheetFlowData.Slope > 0 && SheetFlowData.Slope < 1)
                        {
                            bValidData = true;
                        }
                        else
                        {
                            String Slope = ZenroVia.Resources.ZenroVia.BELRETEC_HYDCALCSCS_STR_SLOPE;
                            Emsg += MsgInvalidOutputFor(Slope);
                        }
                    }
                    else
                    {
                        String Rainfall = ZenroVia.Resources.ZenroVia.BELRETEC_HYDCALCSCS_STR_RAINFALL;
                        Emsg += MsgInvalidOutputFor(Rainfall);
                    }
                }
                else
                {
                    String ManningCoefficient = ZenroVia.Resources.ZenroVia.BELRETEC_HYDCALCSCS_STR_MANNINGS_COEFFICIENT;
                    Emsg += MsgInvalidOutputFor(ManningCoefficient);
                }
                if (bValidData)
                {
                    double part1 = 0.007 * (Math.Pow((SheetFlowData.ManningsN * SheetFlowData.FlowLengthFeet), 0.8));
                    double part2 = (Math.Pow(SheetFlowData.RainfallInches2Yr24Hr, 0.5)) *
                                    (Math.Pow(SheetFlowData.Slope, 0.4));
                    TravelTime = TravelTime + (part1 / part2);
                    bSuccess = true;
                }
                else
                {
                    bSuccess = false;
                    break;
                }
            }
            return bSuccess;
        }

        /// <summary>
        /// Velocity is k times the square root of the slope, in feet per second, with k = 20.3282
        /// for kPaved and 16.1345 for any other surface. L / (3600 V) hours is added to TravelTime.
        /// For 500 ft of unpaved surface at slope 0.04, V = 3.23 ft/s and the time is 0.043 hours.
        /// Failures and an empty list behave as in TravelTime_SheetFlow.
        /// </summary>
        public bool TravelTime_ShallowConcentratedFlow(List<BelretecShallowConcentratedFlowData> ShallowConcentratedFlowDatas, ref double TravelTime, ref String Emsg)
        {
            bool bSuccess = false;
            foreach (BelretecShallowConcentratedFlowData ShallowConcentratedFlowData in ShallowConcentratedFlowDatas)
            {
                bool bValidData = false;
                if (ShallowConcentratedFlowData.Slope > 0 && ShallowConcentratedFlowData.Slope < 1)
                {
                    if (ShallowConcentratedFlowData.FlowLengthFeet > 0)
                    {
                        bValidData = true;
                    }
                    else
                    {
                        String FlowLength = ZenroVia.Resources.ZenroVia.BELRETEC_HYDCALCSCS_STR_FLOW_LENGTH;
                        Emsg += MsgInvalidOutputFor(FlowLength);
                    }
                }
                else
                {
                    String Slope = ZenroVia.Resources.ZenroVia.BELRETEC_HYDCALCSCS_STR_SLOPE;
                    Emsg += MsgInvalidOutputFor(Slope);
                }
                if (bValidData)
                {
                    bSuccess = true;
                    double velocityCoefficient = 16.1345;
                    if (ShallowConcentratedFlowData.SurfaceType == BelretecShallowConcentratedFlowData.eSurfaceType.kPaved)
                    {
                        velocityCoefficient = 20.3282;
                    }
                    double velocity = velocityCoefficient * Math.Pow(ShallowConcentratedFlowData.Slope, 0.5);
                    TravelTime = TravelTime + ShallowConcentratedFlowData.FlowLengthFeet / (3600 * velocity);
                }
                else
                {
                    bSuccess = false;
                    break;
                }
            }
            return bSuccess;
        }

        /// <summary>
        /// Uses Manning's equation V = 1.49 R^(2/3) s^0.5 / n, with hydraulic radius R = area /
        /// wetted perimeter, and adds L / (3600 V) hours per reach. A reach of 10 sq ft area, 10 ft
        /// perimeter, slope 0.01 and n 0.04 flows at 3.725 ft/s, so 1000 ft takes 0.075 hours.
        /// Manning's n has no upper limit here, unlike in sheet flow.
        /// </summary>
        public bool TravelTime_ChannelFlow(List<BelretecChannelFlowData> ChannelFlowDatas, ref double TravelTime, ref String Emsg)
        {
            bool bSuccess = false;
            foreach (BelretecChannelFlowData ChannelFlowData in ChannelFlowDatas)
            {
                bool bValidData = false;
                if (ChannelFlowData.Slope > 0 && ChannelFlowData.Slope < 1)
                {
                    if (ChannelFlowData.ManningsN > 0)
                    {
                        if (ChannelFlowData.AreaSqFeet > 0)
                        {
                            if (ChannelFlowData.WetPerimeterFeet > 0)
                            {
                                if (ChannelFlowData.FlowLengthFeet > 0)
                                {
                                    bValidData = true;
                                }
                                else
                                {
                                    String FlowLength = ZenroVia.Resources.ZenroVia.BELRETEC_HYDCALCSCS_STR_FLOW_LENGTH;
                                    Emsg += MsgInvalidOutputFor(FlowLength);
                                }
                            }
                            else
                            {
                                String WettedPerimeter = ZenroVia.Resources.ZenroVia.BELRETEC_HYDCALCSCS_STR_WETTED_PERIMETER;
                                Emsg += MsgInvalidOutputFor(WettedPerimeter);
                            }
                        }
                        else
                        {
                            String Area = ZenroVia.Resources.ZenroVia.BELRETEC_HYDCALCSCS_STR_AREA;
                            Emsg += MsgInvalidOutputFor(Area);
                        }
                    }
                    else
                    {
                        String ManningCoefficient = ZenroVia.Resources.ZenroVia.BELRETEC_HYDCALCSCS_STR_MANNINGS_COEFFICIENT;
                        Emsg += MsgInvalidOutputFor(ManningCoefficient);
                    }
                }
                else
                {
                    String Slope = ZenroVia.Resources.ZenroVia.BELRETEC_HYDCALCSCS_STR_SLOPE;
                    Emsg += MsgInvalidOutputFor(Slope);
                }
                if (bValidData)
                {                    
                    double hydraulicRadius = ChannelFlowData.AreaSqFeet / ChannelFlowData.WetPerimeterFeet;
                    double velocity = (1.49 * (Math.Pow(hydraulicRadius, 2.0 / 3.0)) *
                        (Math.Pow(ChannelFlowData.Slope, 0.5)))/ChannelFlowData.ManningsN;
                    // All the inputs are positive here, so velocity is always above 0 and the reach
                    // always counts.
                    if(velocity > 0)
                    {
                        TravelTime = TravelTime + ChannelFlowData.FlowLengthFeet / (3600 * velocity);
                        bSuccess = true;
                    }
                }
                else
                {
                    bSuccess = false;
                    break;
                }
            }
            return bSuccess;
        }

        /// <summary>
        /// Runs sheet, shallow and channel travel time in that order on one running total and stops
        /// at the first stage that returns false. Because an empty list fails, every stage needs at
        /// least one segment. TravelTime is never reset here, so the caller starts it at zero, and
        /// times from stages that ran before a failure remain in it.
        /// </summary>
        public bool TimeOfConcentration(List<BelretecSheetFlowData> SheetFlowDatas,
            List<BelretecShallowConcentratedFlowData> ShallowConcentratedFlowDatas, 
            List<BelretecChannelFlowData> ChannelFlowDatas, ref double TravelTime, ref String Emsg)
        {
            bool bSuccess = false;
            
            if (TravelTime_SheetFlow(SheetFlowDatas, ref TravelTime, ref Emsg))
            {                
                if (TravelTime_ShallowConcentratedFlow(ShallowConcentratedFlowDatas, ref TravelTime, ref Emsg))
                {
                    bSuccess = TravelTime_ChannelFlow(ChannelFlowDatas, ref TravelTime, ref Emsg);
                }
            }
            return bSuccess;
        }

        /// <summary>
        /// Computes Q = C i A with C in (0, 1] and intensity and area above zero. No unit factor is
        /// applied, so C 0.5, 2 in/hr and 10 acres give 10. On failure the output keeps its
        /// previous value.
        /// </summary>
        public bool PeakDischargeByRational(double RunoffCoefficient, double RainfallIntensityInchesPerHour, double AreaAcres, ref double PeakDischargeCubicFeetPerSecond, ref String Emsg)
        {
            bool bRationalMethod = false;
            if(RunoffCoefficient > 0 && RunoffCoefficient <= 1)
            {
                if(RainfallIntensityInchesPerHour > 0)
                {
                    if(AreaAcres > 0)
                    {
                        PeakDischargeCubicFeetPerSecond = RunoffCoefficient * RainfallIntensityInchesPerHour * AreaAcres;
                        bRationalMethod = true;
                    }
                    else
                    {
                        String Area = ZenroVia.Resources.ZenroVia.BELRETEC_HYDCALCSCS_STR_AREA;
                        Emsg += MsgInvalidOutputFor(Area);
                    }
                }
                else
                {
                    String Rainfall = ZenroVia.Resources.ZenroVia.BELRETEC_HYDCALCSCS_STR_RAINFALL;
                    Emsg += MsgInvalidOutputFor(Rainfall);
                }
            }
            else
            {
                String RunoffCoeff = ZenroVia.Resources.ZenroVia.BELRETEC_HYDCALCSCS_STR_RUNOFF_COEFFICIENT;
                Emsg += MsgInvalidOutputFor(RunoffCoeff);
            }
            return bRationalMethod;
        }

        // Member Variables
        private SortedDictionary<UInt32, BelretecAntecedentWetnessConditionAdjustment> m_mapWetnessConditionAdjustments;
    }

}
