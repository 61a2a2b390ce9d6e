/*
 * Checks the runoff, curve-number, travel-time and peak-discharge calculations of
 * BelretecHydrologyCalculations against values worked by hand. Each call returns true or false and
 * writes its result through a ref argument; most rejected inputs also append one "Invalid input
 * for ..." line to the shared emsg string. The tests read emsg after a run of calls to check both
 * which inputs failed and in what order. Scs is the reference SCS runoff formula the expected
 * values are computed with, and Entry builds the property/area pairs for the area-weighted runoff.
 */
using System;
using System.Collections.Generic;
using Xunit;
using ZenroVia;

// Part 015: the hydrology calculations, each job through BelretecHydrologyCalculations.
public class Part015Tests
{
    readonly BelretecHydrologyCalculations calc = new BelretecHydrologyCalculations();
    /// <summary>
    /// xUnit creates a new instance per test, so emsg starts empty in each; the calculator only
    /// appends to it, which is why tests clear it before checking a new batch of messages.
    /// </summary>
    String emsg = "";

    static double Scs(double p, double cn)
    {
        // S = 1000/CN - 10 and Ia = 0.2·S; for CN 75, S = 3.333 and Ia = 0.667.
        double s = 1000 / cn - 10, ia = 0.2 * s;
        // Rain at or below Ia gives 0; for P = 4 and CN 75, Q = 3.333²/6.667 = 1.667.
        return p > ia ? (p - ia) * (p - ia) / (p - ia + s) : 0;
    }

    static KeyValuePair<BelretecHydroProperties, double> Entry(double amc, UInt32 cn, double imp, double unconnected, double area)
    {
        // Only wetness, curve number and the impervious and unconnected fractions vary; the two
        // zeros, soil group B and sheet flow stay fixed, and the area is the pair's value.
        return new KeyValuePair<BelretecHydroProperties, double>(new BelretecHydroProperties(amc, cn, 0, 0,
            BelretecHydroProperties.eHydrologicalSoilGroups.kB, BelretecHydroProperties.eHydrologicalFlowType.kSheetFlow, imp, unconnected), area);
    }

    [Fact]
    public void RunoffFromRetention()
    {
        double q = 0;
        // Arguments are rainfall, maximum retention and initial abstraction, in that order, as the
        // rejection messages below show: 3 - 0.4 = 2.6 and 2.6 + 2 = 4.6.
        Assert.True(calc.RunoffBySCS(3, 2, 0.4, ref q, ref emsg));
        Assert.Equal(2.6 * 2.6 / 4.6, q, 9);
        // Here Ia is taken as 0.2·2.5 = 0.5, so P - Ia = 2.5 and the divisor is 2.5 + 2.5 = 5.0.
        Assert.True(calc.RunoffBySCS_AssumedInitial(3, 2.5, ref q, ref emsg));
        Assert.Equal(2.5 * 2.5 / 5.0, q, 9);
        // Rainfall that the initial abstraction takes up gives no runoff, and still succeeds.
        Assert.True(calc.RunoffBySCS(0.3, 2, 0.4, ref q, ref emsg));
        Assert.Equal(0, q);
        Assert.Equal("", emsg);
    }

    [Theory]
    [InlineData(1u, 57.0)]
    [InlineData(2u, 75.0)]
    [InlineData(3u, 88.0)]
    [InlineData(4u, 75.0)]
    public void RunoffFromCurveNumberUnderWetnessCondition(UInt32 condition, double adjusted)
    {
        double q = 0;
        // Conditions 2 and 4 both leave 75 as it is, whereas the weighted runoff rejects an entry
        // with a wetness of 4.
        Assert.True(calc.RunoffByCurveNumber_AssumedInitial(4, 75, ref q, condition, ref emsg));
        Assert.Equal(Scs(4, adjusted), q, 9);
        // The table is read by CN/5, so 78 takes the row of 75; conditions other than I and III keep it.
        Assert.Equal(condition == 1 || condition == 3 ? (UInt32)adjusted : 78u, calc.AdjustCurveNumber(78, condition));
    }

    [Fact]
    public void RunoffFromAreaWeightedCurveNumbers()
    {
        double q = 0;
        var pairs = new List<KeyValuePair<BelretecHydroProperties, double>>
            { Entry(2, 77, 0, 0, 3), Entry(3, 61, 0, 0, 1) };
        Assert.True(calc.RunoffByWtCurveNumber_AssumedInitial(3, pairs, ref q, ref emsg));
        // 0.75*77 = 57.75 and 0.25*78 (61 wet) = 19.5, summed whole: 77.25.
        Assert.Equal(Scs(3, 77.25), q, 9);
        // An entry's impervious area raises its curve number before weighting: 70 at 30% gives 78.
        pairs = new List<KeyValuePair<BelretecHydroProperties, double>> { Entry(2, 70, 0.3, 0, 2) };
        Assert.True(calc.RunoffByWtCurveNumber_AssumedInitial(3, pairs, ref q, ref emsg));
        Assert.Equal(Scs(3, 78), q, 9);
        Assert.Equal("", emsg);
    }

    [Fact]
    public void CompositeCurveNumberForConnectedImperviousArea()
    {
        UInt32 cn = 0;
        // An impervious fraction of 0.2 raises a pervious 70 to a whole 75.
        Assert.True(calc.CompositeCNFromConnectedImperviousArea(0.2, 70, ref cn, ref emsg));
        Assert.Equal(75u, cn);
    }

    [Theory]
    [InlineData(0.25, 0.3, 70u, 76u)]   // 70 + 0.08 * 85
    [InlineData(0.6, 0.3, 41u, 52u)]    // 41 + 0.18 * 66
    [InlineData(1.0, 0.15, 86u, 86u)]   // 86 + 0.04 * 22.5
    [InlineData(0.5, 0.3, 100u, 100u)]  // the top band, up to CN 100, adds nothing
    public void CompositeCurveNumberForUnconnectedImperviousArea(double unconnected, double imp, UInt32 pervious, UInt32 expected)
    {
        UInt32 cn = 0;
        Assert.True(calc.CompositeCNFromUnconnectedImperviousArea(unconnected, imp, pervious, ref cn, ref emsg));
        Assert.Equal(expected, cn);
    }

    [Fact]
    public void TravelTimesAndTimeOfConcentration()
    {
        var sheet = new List<BelretecSheetFlowData> { new BelretecSheetFlowData(100, 0.24, 3.6, 0.01), new BelretecSheetFlowData(50, 0.15, 3.6, 0.02) };
        var shallow = new List<BelretecShallowConcentratedFlowData> {
            new BelretecShallowConcentratedFlowData(1000, BelretecShallowConcentratedFlowData.eSurfaceType.kUnpaved, 0.01),
            new BelretecShallowConcentratedFlowData(400, BelretecShallowConcentratedFlowData.eSurfaceType.kPaved, 0.04) };
        var channel = new List<BelretecChannelFlowData> { new BelretecChannelFlowData(27, 7000, 0.05, 0.005, 28.2) };
        // Sheet flow per segment is 0.007(nL)^0.8 / (√P2 · s^0.4), with arguments length, n, P2,
        // slope: nL = 0.24·100 = 24 and 0.15·50 = 7.5.
        double tSheet = 0.007 * Math.Pow(24, 0.8) / (Math.Sqrt(3.6) * Math.Pow(0.01, 0.4))
                      + 0.007 * Math.Pow(7.5, 0.8) / (Math.Sqrt(3.6) * Math.Pow(0.02, 0.4));
        // Shallow flow velocity is 16.1345√s unpaved and 20.3282√s paved, so √0.01 = 0.1 and √0.04
        // = 0.2; each length is divided by 3600 times that velocity.
        double tShallow = 1000 / (3600 * 16.1345 * 0.1) + 400 / (3600 * 20.3282 * 0.2);
        // Channel flow uses Manning's velocity 1.49·R^(2/3)·√s/n with R = area/wetted perimeter =
        // 27/28.2; arguments are area, length, n, slope and wetted perimeter.
        double tChannel = 7000 / (3600 * 1.49 * Math.Pow(27 / 28.2, 2.0 / 3) * Math.Sqrt(0.005) / 0.05);

        // Starting at 1 shows that a travel time is added to the incoming value rather than
        // replacing it.
        double t = 1;
        Assert.True(calc.TravelTime_SheetFlow(sheet, ref t, ref emsg));
        Assert.Equal(1 + tSheet, t, 9);
        t = 0;
        Assert.True(calc.TravelTime_ShallowConcentratedFlow(shallow, ref t, ref emsg));
        Assert.Equal(tShallow, t, 9);
        t = 0;
        Assert.True(calc.TravelTime_ChannelFlow(channel, ref t, ref emsg));
        Assert.Equal(tChannel, t, 9);
        t = 0;
        Assert.True(calc.TimeOfConcentration(sheet, shallow, channel, ref t, ref emsg));
        Assert.Equal(tSheet + tShallow + tChannel, t, 9);
        Assert.Equal("", emsg);

        // A bad shallow segment stops there: the sheet time is kept, no channel time is added.
        shallow.Add(new BelretecShallowConcentratedFlowData(0, BelretecShallowConcentratedFlowData.eSurfaceType.kPaved, 0.04));
        t = 0;
        Assert.False(calc.TimeOfConcentration(sheet, shallow, channel, ref t, ref emsg));
        // The two valid shallow segments come before the bad one, so both are counted.
        Assert.Equal(tSheet + tShallow, t, 9);
        Assert.Equal("Invalid input for Flow length\n", emsg);
    }

    [Fact]
    public void PeakDischargeByRationalMethod()
    {
        double q = 0;
        // Runoff coefficient × intensity × area: 0.5 × 2 × 10 = 10.
        Assert.True(calc.PeakDischargeByRational(0.5, 2, 10, ref q, ref emsg));
        Assert.Equal(10, q, 9);
    }

    [Fact]
    public void RejectedInputsReturnFalseAndNameTheInput()
    {
        double q = 0, t = 0;
        UInt32 cn = 0;
        // Curve numbers 39 and 101 are both rejected.
        Assert.False(calc.RunoffByCurveNumber_AssumedInitial(3, 39, ref q, 2, ref emsg));
        Assert.False(calc.RunoffByCurveNumber_AssumedInitial(3, 101, ref q, 2, ref emsg));
        Assert.Equal("Invalid input for Curve number\nInvalid input for Curve number\n", emsg);

        emsg = "";
        Assert.False(calc.CompositeCNFromConnectedImperviousArea(1.1, 70, ref cn, ref emsg));
        // cn was 0 before this failing call and holds the pervious 70 after it.
        Assert.Equal(70u, cn);
        // An impervious fraction of 0.31 fails here, though 0.3 passes in the theory above.
        Assert.False(calc.CompositeCNFromUnconnectedImperviousArea(0.5, 0.31, 70, ref cn, ref emsg));
        Assert.Equal(70u, cn);
        Assert.False(calc.CompositeCNFromUnconnectedImperviousArea(1.5, 0.2, 70, ref cn, ref emsg));
        Assert.False(calc.CompositeCNFromUnconnectedImperviousArea(0.5, 0.2, 101, ref cn, ref emsg));
        Assert.Equal("Invalid input for Percent impervious area\nInvalid input for Percent impervious area\n" +
            "Invalid input for Unconnected impervious area\nInvalid input for Curve number\n", emsg);

        emsg = "";
        // Empty lists fail without adding a message, so emsg stays empty through these three
        // calls.
        Assert.False(calc.RunoffByWtCurveNumber_AssumedInitial(3, new List<KeyValuePair<BelretecHydroProperties, double>>(), ref q, ref emsg));
        Assert.False(calc.TravelTime_SheetFlow(new List<BelretecSheetFlowData>(), ref t, ref emsg));
        Assert.False(calc.TimeOfConcentration(new List<BelretecSheetFlowData> { new BelretecSheetFlowData(100, 0.24, 3.6, 0.01) },
            new List<BelretecShallowConcentratedFlowData>(), new List<BelretecChannelFlowData>(), ref t, ref emsg));
        Assert.Equal("", emsg);

        // A bad entry fails the weighted runoff: its curve number, wetness or area.
        Assert.False(calc.RunoffByWtCurveNumber_AssumedInitial(3, new List<KeyValuePair<BelretecHydroProperties, double>> { Entry(2, 70, 0, 0, 1), Entry(2, 39, 0, 0, 1) }, ref q, ref emsg));
        Assert.False(calc.RunoffByWtCurveNumber_AssumedInitial(3, new List<KeyValuePair<BelretecHydroProperties, double>> { Entry(4, 70, 0, 0, 1) }, ref q, ref emsg));
        Assert.False(calc.RunoffByWtCurveNumber_AssumedInitial(3, new List<KeyValuePair<BelretecHydroProperties, double>> { Entry(2, 70, 0, 0, 0) }, ref q, ref emsg));
        // q is still 0 after all the failed calls.
        Assert.Equal(0, q);
        Assert.Equal("Invalid input for Curve number\nInvalid input for Antecedent wetness\nInvalid input for Area\n", emsg);

        emsg = "";
        Assert.False(calc.RunoffBySCS(-1, 2, 0.4, ref q, ref emsg));
        Assert.False(calc.RunoffBySCS(3, 2, -0.4, ref q, ref emsg));
        Assert.False(calc.RunoffBySCS(3, -2, 0.4, ref q, ref emsg));
        Assert.False(calc.TravelTime_SheetFlow(new List<BelretecSheetFlowData> { new BelretecSheetFlowData(100, 1.5, 3.6, 0.01) }, ref t, ref emsg));
        // The surface type is given as 0, and the slope of 1 is what fails.
        Assert.False(calc.TravelTime_ShallowConcentratedFlow(new List<BelretecShallowConcentratedFlowData> { new BelretecShallowConcentratedFlowData(100, 0, 1) }, ref t, ref emsg));
        Assert.False(calc.TravelTime_ChannelFlow(new List<BelretecChannelFlowData> { new BelretecChannelFlowData(27, 7000, 0.05, 0.005, 0) }, ref t, ref emsg));
        Assert.False(calc.PeakDischargeByRational(0, 2, 10, ref q, ref emsg));
        Assert.False(calc.PeakDischargeByRational(0.5, 2, 0, ref q, ref emsg));
        Assert.Equal("Invalid input for Rainfall\nInvalid input for Initial abstraction\nInvalid input for Maximum retention\n" +
            "Invalid input for Manning's coefficient\nInvalid input for Slope\nInvalid input for Wetted perimeter\n" +
            "Invalid input for Runoff coefficient\nInvalid input for Area\n", emsg);
    }
}
