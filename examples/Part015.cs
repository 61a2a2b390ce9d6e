/*
 * Makes one BelretecHydrologyCalculations and calls each group of its methods on fixed inputs,
 * printing each result. Results come back through ref parameters: runoff, cn, t and q are each
 * reused by several calls, and the same emsg string is handed to every call and printed, trimmed,
 * only after the last one, whose bool result is shown as well.
 */
using System;
using System.Collections.Generic;
using ZenroVia;

namespace Examples
{
    // Part 015: one call of each family of hydrology calculations on chosen numbers.
    public static class Part015
    {
        public static void Run(string[] args)
        {
            var calc = new BelretecHydrologyCalculations();
            // Shared by every call through ref, so a message set by any earlier call would still
            // be here when it is printed at the end.
            String emsg = "";
            double runoff = 0;

            // The standard SCS equation Q = (P − Ia)² / (P − Ia + S) would give 2.6² / 4.6 = 6.76
            // / 4.6, about 1.470 in.
            calc.RunoffBySCS(3.0, 2.0, 0.4, ref runoff, ref emsg);
            Console.WriteLine("Runoff, P=3 in, S=2 in, Ia=0.4 in: {0:F3} in", runoff);
            // With Ia = 0.2 × 2.5 = 0.5, the same equation would give 2.5² / 5.0 = 1.250 in.
            calc.RunoffBySCS_AssumedInitial(3.0, 2.5, ref runoff, ref emsg);
            Console.WriteLine("Runoff, P=3 in, S=2.5 in, Ia=0.2S: {0:F3} in", runoff);
            // The loop variable is UInt32 to match the method's wetness parameter and takes the
            // values 1, 2 and 3.
            for (UInt32 amc = 1; amc <= 3; amc++)
            {
                calc.RunoffByCurveNumber_AssumedInitial(3.0, 80, ref runoff, amc, ref emsg);
                Console.WriteLine("Runoff, P=3 in, CN 80, wetness {0} (CN {1}): {2:F3} in", amc, calc.AdjustCurveNumber(80, amc), runoff);
            }
            // The two entries differ only in curve number (77 and 61), and each is paired with
            // 5.0.
            var pairs = new List<KeyValuePair<BelretecHydroProperties, double>>
            {
                new KeyValuePair<BelretecHydroProperties, double>(new BelretecHydroProperties(2, 77, 0, 0,
                    BelretecHydroProperties.eHydrologicalSoilGroups.kB, BelretecHydroProperties.eHydrologicalFlowType.kSheetFlow, 0, 0), 5.0),
                new KeyValuePair<BelretecHydroProperties, double>(new BelretecHydroProperties(2, 61, 0, 0,
                    BelretecHydroProperties.eHydrologicalSoilGroups.kB, BelretecHydroProperties.eHydrologicalFlowType.kSheetFlow, 0, 0), 5.0),
            };
            calc.RunoffByWtCurveNumber_AssumedInitial(3.0, pairs, ref runoff, ref emsg);
            Console.WriteLine("Runoff, P=3 in, CN 77 and 61 on 5 ac each: {0:F3} in", runoff);

            UInt32 cn = 0;
            calc.CompositeCNFromConnectedImperviousArea(0.2, 70, ref cn, ref emsg);
            Console.WriteLine("Composite CN, 20% connected impervious, pervious CN 70: {0}", cn);
            calc.CompositeCNFromUnconnectedImperviousArea(0.25, 0.3, 70, ref cn, ref emsg);
            Console.WriteLine("Composite CN, 30% impervious of which 25% unconnected, pervious CN 70: {0}", cn);

            var sheet = new List<BelretecSheetFlowData> { new BelretecSheetFlowData(100, 0.24, 3.6, 0.01) };
            var shallow = new List<BelretecShallowConcentratedFlowData>
                { new BelretecShallowConcentratedFlowData(1000, BelretecShallowConcentratedFlowData.eSurfaceType.kUnpaved, 0.01) };
            // t is reset before each call below so every printed time starts from zero, whatever
            // the method does with the value it is given.
            var channel = new List<BelretecChannelFlowData> { new BelretecChannelFlowData(27, 7000, 0.05, 0.005, 28.2) };
            double t = 0;
            calc.TravelTime_SheetFlow(sheet, ref t, ref emsg);
            Console.WriteLine("Travel time, sheet flow: {0:F3} h", t);
            t = 0;
            calc.TravelTime_ShallowConcentratedFlow(shallow, ref t, ref emsg);
            Console.WriteLine("Travel time, shallow concentrated flow: {0:F3} h", t);
            t = 0;
            calc.TravelTime_ChannelFlow(channel, ref t, ref emsg);
            Console.WriteLine("Travel time, channel flow: {0:F3} h", t);
            t = 0;
            calc.TimeOfConcentration(sheet, shallow, channel, ref t, ref emsg);
            Console.WriteLine("Time of concentration: {0:F3} h", t);

            double q = 0;
            // The rational formula Q = C × i × A would give 0.5 × 2 × 10 = 10.00.
            calc.PeakDischargeByRational(0.5, 2.0, 10.0, ref q, ref emsg);
            Console.WriteLine("Peak discharge, C=0.5, i=2 in/h, A=10 ac: {0:F2} cfs", q);

            // Here the bool result is kept and printed with the message text.
            bool ok = calc.RunoffByCurveNumber_AssumedInitial(3.0, 30, ref runoff, 2, ref emsg);
            Console.WriteLine("Runoff with CN 30: {0}; {1}", ok, emsg.Trim());
        }
    }
}
