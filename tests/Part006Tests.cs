/*
 * End-to-end tests of the drawing importer. Each test writes a text drawing into a per-instance
 * temporary folder and runs the survey host program with the importer's assembly path, the drawing
 * and any settings. It then checks the exit code and the captured text. The output is split into
 * headed sections such as Layers, Line styles, Text styles, Blocks, Entities and Log, which
 * Section cuts apart. Project objects appear as lines starting with "  #" and a serial, and tests
 * pull serials out by regex to check cross references. Two tests call the importer directly on a
 * new project to watch progress events or to preload clashing style names. The collection
 * attribute keeps xUnit from running these tests in parallel with others of the same collection.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// Part 006: the drawing importer, each job run through the survey host program (SurveyHost.Program.Run,
// as its Main runs it) on drawings written here in the CAD host stand-in's drawing format.
[Collection("Part006")]
public class Part006Tests : IDisposable
{
    /// <summary>
    /// Unique per test instance, since xUnit builds one instance for each test; Dispose deletes it
    /// with every drawing in it.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "part006-" + Guid.NewGuid().ToString("N"));

    public Part006Tests() { Directory.CreateDirectory(dir); }

    public void Dispose() { Directory.Delete(dir, true); }

    /// <summary>
    /// Each drawing gets its own file name, so a test can write several drawings, or rerun the host
    /// on one it wrote earlier.
    /// </summary>
    string Drawing(string name, params string[] lines)
    {
        string path = Path.Combine(dir, name);
        File.WriteAllLines(path, lines);
        return path;
    }

    // The host's output and its exit code.
    static string Host(out int code, string drawing, params string[] settings)
    {
        // The program takes the importer assembly's path first, found through a type it contains,
        // then the drawing, then any settings, and writes its report to this writer. Carriage
        // returns are removed so the "\n"-based section headers match on any platform.
        var output = new StringWriter();
        string importer = typeof(Autodesk.Aecc.Trimble.Import.C3DImporter).Assembly.Location;
        code = SurveyHost.Program.Run(new[] { importer, drawing }.Concat(settings).ToArray(), output);
        return output.ToString().Replace("\r", "");
    }

    static string Section(string output, string from, string to)
    {
        // Both headers must be present, with "to" after "from"; otherwise IndexOf gives -1 and
        // Substring throws. For example, Section(output, "Entities", "Log") returns "Entities:\n"
        // plus the entity lines, and exactly "Entities:\n" when there are none.
        int a = output.IndexOf(from + ":\n"), b = output.IndexOf(to + ":\n");
        return output.Substring(a, b - a);
    }

    [Fact]
    public void TablesAndBlockWithAttributesBecomeProjectObjects()
    {
        string output = Host(out int code, Drawing("tables.dwg",
            "LayerTableRecord Name=Walls ColorIndex=1",
            "LayerTableRecord Name=Notes ColorIndex=3",
            "LayerTableRecord Name=Unused ColorIndex=4",
            "LinetypeTableRecord Name=DASHDOT DashLengths=0.5;-0.25;0;-0.25",
            "LinetypeTableRecord Name=FENCE DashLengths=0.5;-0.3 Texts=;X",
            "TextStyleTableRecord handle=A0 Name=Roman",
            "BlockTableRecord handle=B0 Name=Door Origin=1,2,0",
            "AttributeDefinition owner=B0 Layer=Notes Tag=NUMBER Prompt=No. TextString=1 Height=0.25 TextStyleId=A0",
            "AttributeDefinition owner=B0 Layer=Notes Tag=WIDTH Height=0.25 HorizontalMode=TextAlign Position=0,0,0 AlignmentPoint=0.9,0,0",
            "Line owner=B0 Layer=Walls StartPoint=0,0,0 EndPoint=0.9,0,0",
            "Line Layer=Walls StartPoint=0,0,0 EndPoint=10,0,0 Linetype=DASHDOT",
            "BlockReference handle=C0 Layer=Walls BlockTableRecord=B0 Position=5,0,0",
            "AttributeReference owner=C0 Layer=Notes Tag=NUMBER TextString=101 Position=5,0.5,0 Height=0.25 TextStyleId=A0"));
        // Exit code 0 is a finished import; the failing tests below expect 1.
        Assert.Equal(0, code);

        // Layers are made as entities use them, with the colour of their index.
        Assert.Matches(@"#\d+ Walls color=255,0,0", output);
        Assert.Matches(@"#\d+ Notes color=0,255,0", output);
        // Unused has no entity on it, so it never reaches the project.
        Assert.DoesNotContain("Unused", output);
        // Linetypes become line styles: dashes, a dot drawn with symbol 15, a text after a gap;
        // ByBlock, ByLayer and Continuous are the project's own.
        Assert.Matches(@"#\d+ DASHDOT pattern=1 end=0.5 dash=0..0.5 dash=0.75..0.75 symbol=15@0.75", output);
        Assert.Matches(@"#\d+ FENCE pattern=0.8 end=0.5 dash=0..0.5 text=""X""@0.8,0 font=Arial", output);
        string styles = Section(output, "Line styles", "Text styles");
        // Only lines starting with "  #" are counted, so the section header is left out.
        Assert.Equal(3, styles.Split('\n').Count(l => l.StartsWith("  #")));
        uint dashdot = uint.Parse(System.Text.RegularExpressions.Regex.Match(styles, @"#(\d+) DASHDOT").Groups[1].Value);
        // The trailing space keeps a serial such as 1 from matching a longer one such as 12.
        Assert.Contains("LineStyle=" + dashdot + " ", Section(output, "Entities", "Log"));
        // Text styles by name, case aside: the drawing's Standard is the project's own (#24), and
        // the attribute finds Roman; the block with its origin, its attribute definition and its line.
        string roman = System.Text.RegularExpressions.Regex.Match(output, @"#(\d+) Roman\n").Groups[1].Value;
        Assert.Equal(2, Section(output, "Text styles", "Blocks").Split('\n').Count(l => l.StartsWith("  #")));
        // The drawing's Standard style raises this warning instead of a second project style.
        Assert.Contains("Warning: A text style by the name Standard already exists", output);
        Assert.Contains("TextStyleSerial=" + roman + " ", Section(output, "Entities", "Log"));
        string blocks = Section(output, "Blocks", "Entities");
        Assert.Contains("Door origin=(1,2,0)", blocks);
        // The block's attribute definition keeps its tag, prompt and default text.
        Assert.Contains("Attribute layer=Notes TagString=NUMBER PromptString=No. DefaultString=1", blocks);
        // Aligned text keeps its second point.
        Assert.Contains("InsertionPoint=(0,0,0) TextalignmentPoint=(0.9,0,0) Alignment=ALIGNED", blocks);
        // The block's own line is listed under Blocks, not among the top-level entities.
        Assert.Contains("Line layer=Walls V1=(0,0,0) V2=(0.9,0,0)", blocks);
        // The insert refers to the block and to its attribute entity.
        string door = System.Text.RegularExpressions.Regex.Match(blocks, @"#(\d+) Door").Groups[1].Value;
        string attribute = System.Text.RegularExpressions.Regex.Match(output, @"#(\d+) AttributeRef layer=Notes TagString=NUMBER TextString=101").Groups[1].Value;
        Assert.Contains("BlockRef layer=Walls BlockSerial=" + door + " InsertionPoint=(5,0,0)", output);
        // The brackets hold just the one attribute reference's serial.
        Assert.Contains("AttributeList=[" + attribute + "]", output);
    }

    [Fact]
    public void EachPlainEntityBecomesOneProjectEntity()
    {
        // The pattern file must exist before the host runs; it is deleted near the end to show the
        // hatches depend on it.
        File.WriteAllText(Path.Combine(dir, "acad.pat"), "*ANSI31, ANSI Iron\n45, 0,0, 0,.125\n");
        string output = Host(out int code, Drawing("entities.dwg",
            "LayerTableRecord Name=E ColorIndex=5",
            "DimStyleTableRecord handle=D1 Name=Arrows Dimtad=1 Dimgap=0.1 Dimasz=0.2",
            "DBPoint Layer=E Position=1,2,3",
            "Line Layer=E StartPoint=0,0,0 EndPoint=10,0,0 ColorIndex=1",
            "Arc Layer=E Center=0,0,0 Radius=5 StartAngle=0 EndAngle=1.5",
            "Circle Layer=E Center=1,1,0 Radius=2",
            "Ellipse Layer=E Center=0,0,0 MajorAxis=4,0,0 RadiusRatio=0.5",
            "Polyline Layer=E Points=0,0;10,0;10,10 Bulges=0;0.5;0 Closed=true",
            "Polyline2d handle=A2 Layer=E Elevation=2",
            "Vertex2d owner=A2 Position=0,0,0",
            "Vertex2d owner=A2 Position=5,5,0 Bulge=1",
            "Polyline3d handle=A3 Layer=E",
            "PolylineVertex3d owner=A3 Position=0,0,0",
            "PolylineVertex3d owner=A3 Position=5,5,5",
            "Spline Layer=E ControlPoints=0,0,0;1,2,0;3,2,0;4,0,0",
            "Face Layer=E Points=0,0,0;1,0,0;1,1,1;0,1,1 InvisibleEdges=2",
            "Solid Layer=E Points=0,0,0;1,0,0;0,1,0;1,1,0",
            "Trace Layer=E Points=0,0,0;2,0,0;0,1,0;2,1,0",
            "Mline Layer=E Points=0,0,0;5,0,0;5,5,0",
            "Leader Layer=E Points=0,0,0;2,2,0 DimensionStyle=D1",
            "DBText Layer=E TextString=Text Position=1,1,0 Height=0.5 HorizontalMode=TextRight AlignmentPoint=3,1,0",
            "MText Layer=E Contents=Note Location=2,2,0 TextHeight=0.3 Width=4",
            "Ray Layer=E BasePoint=1,1,0 UnitDir=0,1,0",
            "Xline Layer=E BasePoint=2,2,0 UnitDir=1,0,0",
            "ProxyEntity handle=A4 Layer=E",
            "Circle owner=A4 Layer=E Center=7,7,0 Radius=1",
            "Hatch Layer=E PatternName=ANSI31 Origin=3,4 Elevation=1 ColorIndex=2",
            "LayerTableRecord Name=Topo",
            "Hatch handle=A5 Layer=Topo PatternName=ANSI31",
            "DBText Layer=Topo TextString=C Position=1,1,0 Height=0.5 HorizontalMode=TextCenter AlignmentPoint=3,1,0",
            "Circle owner=A5 Layer=Topo Center=0,0,0 Radius=1",
            "Leader Layer=Topo Points=0,0,0;1,0,0;2,0,0;3,0,0;4,0,0;5,0,0;6,0,0;7,0,0 DimensionStyle=D1"));
        Assert.Equal(0, code);
        string entities = Section(output, "Entities", "Log");
        // The leading space and the layer stop " Line layer=E" from matching MLine or PolyLine
        // lines, and stop " Text" from matching MText. Each of these types appears once.
        foreach (string type in new[] { "Point", "Line", "Arc", "Ellipse", "ThreeDPoly", "Spline", "ThreeDFace",
            "Solid", "Trace", "MLine", "Leader", "Text", "MText", "Ray", "XLine", "Hatch" })
            Assert.Single(entities.Split('\n'), l => l.Contains(" " + type + " layer=E"));
        // Two circles: the plain one and the one inside the proxy entity. Two PolyLines: the
        // lightweight polyline and Polyline2d; Polyline3d becomes the ThreeDPoly.
        Assert.Equal(2, entities.Split('\n').Count(l => l.Contains(" Circle layer=E")));
        Assert.Equal(2, entities.Split('\n').Count(l => l.Contains(" PolyLine layer=E")));

        Assert.Contains("Point layer=E Point0=(1,2,3)", entities);
        // The line's own colour index 1 prints as RGB, while the arc, which sets none, prints
        // differently.
        Assert.Contains("Line layer=E V1=(0,0,0) V2=(10,0,0) Color=255,0,0", entities);
        Assert.Contains("Arc layer=E CenterPoint=(0,0,0) Radius=5 StartAngle=0 EndAngle=1.5 Color=254:0,0,0", entities);
        // The minor axis is the major axis length 4 times the ratio 0.5, turned a right angle:
        // (0,2,0).
        Assert.Contains("MajorAxis=(4,0,0) MinorAxis=(0,2,0)", entities);
        Assert.Contains("Closed=True VertexList=[{X=0 Y=0 Bulge=0 StartWidth=0 EndWidth=0} {X=10 Y=0 Bulge=0.5", entities);
        Assert.Contains("Elevation=2 Closed=False VertexList=[{X=0 Y=0 Bulge=0 StartWidth=0 EndWidth=0} {X=5 Y=5 Bulge=1", entities);
        Assert.Contains("Vertices=[(0,0,0) (5,5,5)]", entities);
        Assert.Contains("VisibilityEdge2=True VisibilityEdge3=False", entities);
        Assert.Contains("Trace layer=E Point0=(0,0,0) Point1=(2,0,0) Point2=(0,1,0) Point3=(2,1,0)", entities);
        // The E leader from (0,0,0) to (2,2,0) is resampled at steps of a tenth of its length,
        // (0.2,0.2,0) each.
        Assert.Contains("Points=[(0,0,0) (0.2,0.2,0) (0.4,0.4,0)", entities);
        Assert.Contains("LeaderType=LineWithArrow DimStyleName=Arrows DimTAD=1 TextGap=0.1 DimensionLineColor=253:0,0,0", entities);
        Assert.Contains("Text layer=E Height=0.5 WidthFactor=1 Oblique=0 Point0=(1,1,0) TextString=Text RotateAngle=0 BackWard=False Alignment=Right AlignmentPoint=(3,1,0)", entities);
        Assert.Contains("Ray layer=E Point0=(1,1,0) UnitVector=(0,1,0)", entities);
        // The regex accepts any centre alignment name for the centred text on Topo.
        Assert.Matches(@"Text layer=Topo .* Alignment=\w*Center AlignmentPoint=\(3,1,0\)", entities);
        // The proxy entity's circle comes through as an entity of its own.
        Assert.Contains("Circle layer=E CenterPoint=(7,7,0) Radius=1", entities);
        // A hatch is made only with its pattern file, here beside the drawing; metres scale it by 0.3048.
        // It takes its layer, colour and visibility as every other entity does.
        Assert.Matches(@" Hatch layer=E .*PatternName=ANSI31 PatternScale=0.3048 PatternSpace=1 PatternType=Predefined BoundingBox=\(3,4,1\)..\(3,4,1\) .*Color=255,255,0 Visible=True ", entities);
        // A hatch's loop becomes a project entity of its own, which the hatch names by its serial.
        string circle = Regex.Match(entities, @"#(\d+) Circle layer=Topo CenterPoint=\(0,0,0\) Radius=1 ").Groups[1].Value;
        // The circle owned by hatch A5 is its loop: its serial is the only member of the only
        // boundary list.
        Assert.Matches(@" Hatch layer=Topo .*NumberOfLoops=1 Boundaries=\[\[" + circle + @"\]\] ", entities);
        // A leader's last sample is its end point.
        Assert.Contains("Leader layer=Topo Points=[(0,0,0) (0.7,0,0) (1.4,0,0) (2.1,0,0) (2.8,0,0) (3.5,0,0) (4.2,0,0) (4.9,0,0) (5.6,0,0) (6.3,0,0) (7,0,0)]", entities);
        // Without the pattern file, the same drawing yields no hatch line at all.
        File.Delete(Path.Combine(dir, "acad.pat"));
        Assert.DoesNotContain(" Hatch layer=", Host(out code, Path.Combine(dir, "entities.dwg")));
    }

    [Fact]
    public void FileUnitConvertsLengthsOrFailsTheImport()
    {
        string drawing = Drawing("units.dwg",
            "LayerTableRecord Name=E",
            "Circle Layer=E Center=10,20,0 Radius=2",
            "Polyline Layer=E Points=0,0;10,0 ConstantWidth=2",
            "DBText Layer=E TextString=T Position=1,1,0 Height=1");
        // Feet scales every length by 0.3048: centre (10,20) to (3.048,6.096), radius 2 and width
        // 2 to 0.6096, and text height 1 to 0.3048.
        string feet = Host(out int code, drawing, "Feet");
        Assert.Equal(0, code);
        Assert.Contains("Circle layer=E CenterPoint=(3.048,6.096,0) Radius=0.6096", feet);
        Assert.Contains("Height=0.3048", feet);
        Assert.Contains("PolyLine layer=E ConstantWidth=0.6096", feet);
        // Miles is offered in the grid, but UnitsTools can't convert it: the import is undone.
        string miles = Host(out code, drawing, "Miles");
        // A failed conversion rolls back the whole import: exit code 1 and an empty Entities
        // section, with no partial entities left.
        Assert.Equal(1, code);
        Assert.Contains("Import failed: no imported file", miles);
        Assert.Equal("Entities:\n", Section(miles, "Entities", "Log"));
        // Meters leaves the drawing's values as they are.
        Assert.Contains("Circle layer=E CenterPoint=(10,20,0) Radius=2", Host(out code, drawing, "Meters"));
    }

    [Fact]
    public void AlignmentBecomesProfileViewWithHorizontalAndVerticalAlignment()
    {
        string output = Host(out int code, Drawing("alignment.dwg",
            "LayerTableRecord Name=C-ALIGN ColorIndex=2",
            "LayerTableRecord Name=C-PROF ColorIndex=4",
            "ProfileStyle handle=50 Layer=C-PROF ColorIndex=256",
            "Alignment handle=A0 Name=CL1 Layer=C-ALIGN",
            "AlignmentLine owner=A0 StartPoint=0,0 EndPoint=100,0",
            "AlignmentArc owner=A0 StartPoint=100,0 EndPoint=150,50 Radius=50",
            "AlignmentLine owner=A0 StartPoint=150,50 EndPoint=150,150",
            "AlignmentArc owner=A0 StartPoint=150,150 EndPoint=150,150 Radius=50",
            "Profile owner=A0 Name=EG StyleId=50 PVIPoints=0,100;200,103",
            "Profile handle=B0 owner=A0 Name=FG StyleId=50",
            "ProfileTangent owner=B0 StartStation=0 EndStation=80 StartElevation=100 EndElevation=104",
            "ProfileParabolaSymmetric owner=B0 StartStation=80 EndStation=120 PVIElevation=105 GradeIn=0.05 GradeOut=-0.02",
            "ProfileTangent owner=B0 StartStation=120 EndStation=200 StartElevation=104.6 EndElevation=103",
            "Alignment Name=Empty Layer=C-ALIGN"), "Feet");
        Assert.Equal(0, code);
        string entities = Section(output, "Entities", "Log");
        // Alongside the profile view, the alignment length 84.8989 is 30.48 plus a quarter circle
        // of radius 15.24 (about 23.9389) plus 30.48; the zero-chord arc adds nothing.
        Assert.Contains("ProfileView\n", entities);
        // 100 ft, a quarter circle of 50 ft turning left, 100 ft north: the arc ends where the chord says.
        Assert.Contains("HorizontalAlignment CL1 layer=C-ALIGN start=(0,0) length=84.8989 Line->(30.48,0) Arc(R=15.24 Left)->(45.72,15.24) Line->(45.72,45.72)", entities);
        // The profile's colour is by layer, so it comes from its style's layer.
        // An arc of no chord is left out with a warning that names its points and the alignment.
        Assert.Contains("Warning: The start point (150,150) is the same as the end point (150,150) on alignment CL1.  ", output);
        // Worked numbers in feet to metres: start 0/100 gives 0/30.48, and the first tangent ends
        // at 80/104, giving 24.384/31.6992. The parabola's PVI sits mid-curve at 100/105, giving
        // 30.48/32.004, with 20 ft each side giving 6.096+6.096. The end 200/103 gives
        // 60.96/31.3944.
        Assert.Contains("VerticalAlignment FG layer=C-PROF color=0,255,255 start=0/30.48 VPI=24.384/31.6992 VPI=30.48/32.004(6.096+6.096) VPI=60.96/31.3944", entities);
        // A profile of no entities and an alignment of none come through without a failure.
        Assert.Contains("VerticalAlignment EG layer=C-PROF color=0,255,255 start=0/30.48\n", entities);
        Assert.Contains("HorizontalAlignment Empty layer=C-ALIGN", entities);
        // Neither the empty profile nor the empty alignment logs an entity failure.
        Assert.DoesNotContain("Import Entity Failure", output);
    }

    /// <summary>
    /// The feature line has a break at its second point, and the subassembly's link points are
    /// given as station, offset and elevation from the baseline, all at station 20.
    /// </summary>
    static readonly string[] Corridor =
    {
        "Alignment handle=A0 Name=CL",
        "AlignmentLine owner=A0 StartPoint=0,0 EndPoint=0,100",
        "Subassembly handle=5A Name=LaneSA DisplayName=Lane",
        "Corridor handle=C0 Name=Road",
        "Baseline handle=B0 owner=C0 AlignmentId=A0",
        "FeatureLine handle=F0 owner=B0 CodeName=Crown",
        "FeatureLinePoint owner=F0 XYZ=0,0,10",
        "FeatureLinePoint owner=F0 XYZ=0,50,11 IsBreak=true",
        "FeatureLinePoint owner=F0 XYZ=0,60,11",
        "FeatureLinePoint owner=F0 XYZ=0,100,12",
        "BaselineRegion handle=E0 owner=B0 StartStation=0 EndStation=100",
        "AppliedAssembly handle=E1 owner=E0",
        "AppliedSubassembly handle=E2 owner=E1 SubassemblyId=5A OriginStationOffsetElevationToBaseline=20,0,10",
        "CalculatedLink handle=E3 owner=E2 CorridorCodes=Top;Pave",
        "CalculatedPoint owner=E3 StationOffsetElevationToBaseline=20,0,10",
        "CalculatedPoint owner=E3 StationOffsetElevationToBaseline=20,3.5,9.93",
        "CalculatedLink handle=E4 owner=E2",
        "CalculatedPoint owner=E4 StationOffsetElevationToBaseline=20,3.5,9.93",
        "CalculatedPoint owner=E4 StationOffsetElevationToBaseline=20,4,9.5",
    };

    [Fact]
    public void CorridorBecomesBreaklinesWithAndWithoutItsSettings()
    {
        string drawing = Drawing("corridor.dwg", Corridor);
        // By default: feature lines, split after each break point, on FL_ layers (one corridor only).
        string lines = Section(Host(out int code, drawing), "Entities", "Log");
        Assert.Equal(0, code);
        // Splitting after the break ends the first breakline at (0,50,11) and starts the next at
        // (0,60,11), so nothing joins the two.
        Assert.Contains("Breakline Crown layer=FL_Crown color=0,0,255 points=[(0,0,10) (0,50,11)]", lines);
        Assert.Contains("Breakline Crown layer=FL_Crown color=0,0,255 points=[(0,60,11) (0,100,12)]", lines);
        Assert.DoesNotContain("SA_", lines);
        // Both settings turned: subassembly links only, placed along the baseline (offsets to the right).
        string links = Section(Host(out code, drawing, "ImportCorridorFeatureLines=false", "ImportCorridorSubAssemblies=true"), "Entities", "Log");
        Assert.DoesNotContain("FL_", links);
        // The baseline runs north along x=0, so station 20 becomes y 20 and offset 3.5 becomes x
        // 3.5. The codes Top and Pave are joined with spaces, trailing space included, in both the
        // name and the layer after SA_ and the display name.
        Assert.Contains("Breakline Top Pave  layer=SA_LaneTop Pave  color=0,139,139 points=[(0,20,10) (3.5,20,9.93)]", links);
        // A link with no codes is named "<no code>", and its layer is SA_ plus the display name
        // alone.
        Assert.Contains("Breakline <no code> layer=SA_Lane color=0,139,139 points=[(3.5,20,9.93) (4,20,9.5)]", links);
        // With two corridors in the drawing, layer names keep the corridor's name.
        string two = Host(out code, Drawing("two.dwg", Corridor.Concat(new[] { "Corridor Name=Empty" }).ToArray()));
        Assert.Contains("Breakline Crown layer=Road_FL_Crown", two);
        // The progress the host follows names the corridor and counts its baselines.
        var importer = new Autodesk.Aecc.Trimble.Import.C3DImporter();
        var progress = new System.Collections.Generic.List<string>();
        importer.Progress += (sender, e) => progress.Add(e.ProgressDescription);
        importer.Import(drawing, new Trimble.Vce.Core.Components.Project(), new Trimble.Vce.Data.ImportInformation(), null, out bool recompute);
        Assert.Contains("Corridor Road", progress);
        Assert.Contains(progress, m => m.EndsWith("\nCorridor baseline 1 of 1"));
    }

    [Fact]
    public void CivilPointBecomesProjectPointAndSurfaceIsExploded()
    {
        string output = Host(out int code, Drawing("survey.dwg",
            "LayerTableRecord Name=PTS ColorIndex=3",
            "LayerTableRecord Name=SURF",
            "PointEntity Layer=PTS Location=10,20,5 PointNumber=17",
            "PointEntity Layer=PTS Location=11,21,6 PointNumber=18 PointName=CP1",
            "TinSurface handle=D0 Layer=SURF",
            "Face owner=D0 Layer=SURF Points=0,0,1;10,0,2;0,10,3;0,10,3",
            "Face owner=D0 Layer=SURF Points=10,0,2;10,10,4;0,10,3;0,10,3"));
        Assert.Equal(0, code);
        string entities = Section(output, "Entities", "Log");
        Assert.Contains("Point Point 17 layer=PTS positions=[(10,20,5)]", entities);
        Assert.Contains("Point CP1 layer=PTS positions=[(11,21,6)]", entities);
        Assert.Contains("ThreeDFace layer=SURF Point0=(0,0,1) Point1=(10,0,2) Point2=(0,10,3)", entities);
        Assert.Contains("ThreeDFace layer=SURF Point0=(10,0,2) Point1=(10,10,4) Point2=(0,10,3)", entities);
        Assert.Equal(4, entities.Split('\n').Count(l => l.StartsWith("  #")));
    }

    [Fact]
    public void MissingFileAndNonDrawingFailTheImport()
    {
        // A path never written and a plain text file both fail the same way: exit code 1 and the
        // same message, with no NullReferenceException reported.
        foreach (string file in new[] { Path.Combine(dir, "missing.dwg"), Drawing("notes.dwg", "Shopping list: bread, milk") })
        {
            string output = Host(out int code, file);
            Assert.Equal(1, code);
            Assert.Contains("Import failed: no imported file", output);
            Assert.DoesNotContain("NullReferenceException", output);
        }
    }

    [Fact]
    public void FailedEntitiesAreLoggedAndTheImportGoesOn()
    {
        string output = Host(out int code, Drawing("faults.dwg",
            "LayerTableRecord Name=E",
            "Line Layer=Nowhere StartPoint=0,0,0 EndPoint=1,0,0",
            "DBText Layer=E TextString=Bad Position=1,1,0 Height=NaN",
            "Circle Layer=E Center=0,0,0 Radius=1"));
        // Entity failures are logged but don't fail the import, which still exits with 0.
        Assert.Equal(0, code);
        // A layer the layer table lacks fails the entity; the text's NaN height is refused by the host.
        Assert.Contains("Error: Import Entity Failure", output);
        Assert.Contains("Error: AutoCAD Core translation error: TextData.m_Height is not a number", output);
        // Of the three entities, only the circle comes through.
        Assert.Single(Section(output, "Entities", "Log").Split('\n'), l => l.StartsWith("  #"));
    }

    [Fact]
    public void DrawingLayersKeepTheirColoursAndTakeTheLayerPrefix()
    {
        string drawing = Drawing("layers.dwg",
            "LayerTableRecord Name=0 ColorIndex=1",
            "LayerTableRecord Name=Walls ColorIndex=3",
            "Line StartPoint=0,0,0 EndPoint=1,0,0",
            "Circle Layer=Walls Center=0,0,0 Radius=1");
        // The drawing's layer 0 is the project's own (#8), with the drawing's colour.
        string plain = Host(out int code, drawing);
        Assert.Equal(0, code);
        Assert.Contains("#8 0 color=255,0,0", plain);
        // The drawing's layer 0 gives this warning rather than a second layer 0.
        Assert.Contains("Warning: A layer by the name 0 already exists", plain);
        // With a prefix each drawing layer is made under the prefixed name, and its entities go there.
        string prefixed = Host(out code, drawing, "LayerPrefix=SRV_");
        Assert.Equal(0, code);
        string layers = Section(prefixed, "Layers", "Line styles");
        Assert.Matches(@"#\d+ SRV_0 color=255,0,0", layers);
        Assert.Matches(@"#\d+ SRV_Walls color=0,255,0", layers);
        // The leading space keeps SRV_Walls from matching, so no unprefixed Walls layer was made.
        Assert.DoesNotContain(" Walls", layers);
        string entities = Section(prefixed, "Entities", "Log");
        Assert.Contains("Line layer=SRV_0 ", entities);
        Assert.Contains("Circle layer=SRV_Walls ", entities);
    }

    [Fact]
    public void ImportIntoProjectWithClashingStylesRenamesThemToFreeNames()
    {
        // The project is preloaded with four line styles and four text styles named Fence, Fence1,
        // Fence2 and FENCE before the import runs.
        var project = new Trimble.Vce.Core.Components.Project();
        var lineStyles = (Trimble.Vce.Core.Components.MemberContainer)project.GetMemberContainer(Trimble.Vce.Interfaces.Client.MandatoryContainers.MCLineStyle);
        var textStyles = (Trimble.Vce.Core.Components.MemberContainer)project.GetMemberContainer(Trimble.Vce.Interfaces.Client.MandatoryContainers.MCTextStyle);
        foreach (string name in new[] { "Fence", "Fence1", "Fence2", "FENCE" })
        {
            ((Trimble.Vce.SurveyCAD.ProjectLineStyle)lineStyles.Add(typeof(Trimble.Vce.SurveyCAD.ProjectLineStyle))).LSName = name;
            ((Trimble.Vce.Core.Components.TextStyle)textStyles.Add(typeof(Trimble.Vce.Core.Components.TextStyle))).StyleName = name;
        }
        var importer = new Autodesk.Aecc.Trimble.Import.C3DImporter();
        // Import returns a non-null result for this one-line drawing.
        Assert.NotNull(importer.Import(Drawing("styles.dwg", "Line StartPoint=0,0,0 EndPoint=1,0,0"), project, new Trimble.Vce.Data.ImportInformation(), null, out bool recompute));
        // The last Fence takes the next name that none of the others holds, case aside.
        Assert.Equal(new[] { "Continuous", "Fence", "Fence1", "Fence2", "FENCE3" }, lineStyles.Members.Cast<Trimble.Vce.SurveyCAD.ProjectLineStyle>().Select(l => l.LSName));
        // After the import, the fourth preloaded style of each kind reads FENCE3, because FENCE,
        // FENCE1 and FENCE2 clash case-insensitively with the earlier names.
        Assert.Equal(new[] { "Standard", "Fence", "Fence1", "Fence2", "FENCE3" }, textStyles.Members.Cast<Trimble.Vce.Core.Components.TextStyle>().Select(t => t.StyleName));
    }
}
