using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Autodesk.Aec.PropertyManagement;
using Autodesk.AutoCAD.Geometry;
using Xunit;

/// <summary>
/// All cases run one host process that reads the drawing below, so every expected string depends on
/// this drawing text.
/// </summary>
public class Part007Tests : IDisposable
{
    // One object of each kind that 007's factories support, and a second of some kinds to compare.
    private const string Drawing = @"
Line handle=10 StartPoint=0,0,0 EndPoint=3,4,0
TextNote owner=10 Note=""Check the clearance""
SpaceBoundary owner=10 Bounding=Yes
DBDictionary handle=102 owner=10 Names=AEC_REFERENCE_DOCUMENTS
DBDictionary handle=103 owner=102 Names=Spec
ReferenceDocument handle=104 owner=103 FileName=spec.pdf
DBText handle=12 Position=1,2,0 Height=2.5 Rotation=0.5
DBText handle=13 Position=1,2,0 Height=2.5 Annotative=True
BlockTableRecord handle=20 Name=DoorPlan
MultiViewBlockReference handle=21 Location=10,5,0 ScaleDependentOffset=0,2.5,0
MultiViewBlockViewInstance owner=21 ViewId=20 Offset=1,0,0
PropertySetDefinition handle=30 Name=DoorData
PropertyDefinition owner=30 Name=Width DataType=Real DefaultData=0.9
PropertyDefinition owner=30 Name=OnLayer Automatic=true Source=Layer DataType=Text
PropertySet owner=21 PropertySetDefinition=30 Values=""Width=1.2""
PropertySetDefinition handle=31 Name=Internal IsVisible=false
PropertyDefinition owner=31 Name=Code DataType=Text DefaultData=X
PropertySet owner=21 PropertySetDefinition=31
MaterialDefinition handle=50 Name=Concrete
Slab handle=51 ComponentNames=Body ComponentMaterials=50 Vertices=0,0,0;4,0,0;4,3,0;0,3,0;1,1,0;2,1,0;2,2,0 LoopVertexCounts=4;3
EntityInterference handle=40 HostId=51 InterferenceId=10 Additive=true
SpaceInterference handle=41 SpaceId=51 InterferenceId=10 Subtractive=true
MemberInterference handle=42 MemberId=51 InterferenceId=10
GridUv handle=52 UParameters=0;1;2;3;4 VParameters=0;1;2
Region handle=53 Boundary=1,1,0;3,1,0;3,2,0
FeatureControlFrame handle=54 Location=5,5,0
PolyFaceMesh handle=55
PolyFaceMeshVertex owner=55 Position=0,0,0
PolyFaceMeshVertex owner=55 Position=1,0,0
FaceRecord owner=55 Vertex0=1 Vertex1=2
PolygonMesh handle=56
PolygonMeshVertex owner=56 Position=0,0,1
PolygonMeshVertex owner=56 Position=1,1,2
Spline handle=57 ControlPoints=0,0,0;1,2,0;4,0,0 FitPoints=0,0,0;4,0,0
MassGroup handle=58
MassGroup handle=59 ParentId=58 Operation=Subtract
Section2dStyle handle=70 Name=Elevation UseObjectDisplayProperty=true
LineWorkComponent owner=70 Id=14 Name=Glazing
LineWorkRule owner=70 ComponentId=1 FilterFlags=1 ColorIndex=1 Description=Outline
LineWorkRule owner=70 ComponentId=14 FilterFlags=16
ProfileDefinition handle=80 Name=Mullion
NestedGridEdgeProfileOverride handle=81 EdgePath=0;2 ProfileId=80
NestedGridCellMergeData handle=82 PrimaryPath=0;1 SecondaryPath=0;2
NestedGridInfillArch handle=83 InfillStyleId=70
NestedGridDivisionRepeat handle=84 DistributionFlags=FIRST,LAST CellAdjustment=Grow MaintainHalfCellSize=true
Trace handle=85 Points=0,0,0;1,0,0;0,1,0;1,1,0
AlignedDimension handle=86 TextPosition=2,1,0 TextRotation=0.25
AnchorEntityToGridAssembly handle=87 FlipX=true
WallModifier handle=88 XMeasureTo=Centerline StartElevationFormula=""Wall bottom"" EndElevationFormula=""Wall top""
MemberShapeDefinition handle=89 Name=W10x12
MemberComponent handle=90 StartShapeId=89 StartOffset=0,0.1 EndOffset=0,0.2
Line handle=110 StartPoint=0,0,0 EndPoint=6,8,0
MultiViewBlockReference handle=121 Location=10,5,0
PropertySet owner=121 PropertySetDefinition=30 Values=""Width=1.5""
";

    /// <summary>
    /// Output i belongs to Handles[i], so the order here must match the order of the selections
    /// sent to the host. Handle 58 is left out; it is checked only as 59's parent.
    /// </summary>
    private static readonly string[] Handles = { "10", "12", "13", "21", "40", "41", "42", "51", "52", "53", "54", "55", "56", "57", "59", "70", "81", "82", "83", "84", "85", "86", "87", "88", "90" };
    /// <summary>
    /// Static because xUnit builds a new instance for each theory case. The first case fills it and
    /// the rest reuse it, so the host starts only once.
    /// </summary>
    private static Dictionary<string, string> shown;

    /// <summary>
    /// A fresh folder per instance, so test runs never share a drawing file.
    /// </summary>
    private readonly string dir = Path.Combine(Path.GetTempPath(), "part007-" + Guid.NewGuid().ToString("N"));

    public Part007Tests()
    {
        Directory.CreateDirectory(dir);
    }

    public void Dispose()
    {
        Directory.Delete(dir, true);
    }

    /// Runs the host program with 007 on the drawing; returns what each PROPERTIES printed.
    private string[] RunProperties(params string[] selections)
    {
        string bin = AppDomain.CurrentDomain.BaseDirectory;
        string drawing = Path.Combine(dir, "d.dwg.txt");
        File.WriteAllText(drawing, Drawing);
        // The host gets the drawing and the 007 assembly as arguments, and reads its commands from
        // standard input.
        var info = new ProcessStartInfo("mono", "\"" + Path.Combine(bin, "CadHost.exe") + "\" --drawing \"" + drawing + "\" \""
            + Path.Combine(bin, "007_AutodeskAecPropertyManagementCus.dll") + "\"")
        {
            UseShellExecute = false,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        using (Process host = Process.Start(info))
        {
            // Each selection goes after its own PROPERTIES command. Handles inside one selection
            // are separated by newlines.
            host.StandardInput.Write(string.Concat(selections.Select(s => "PROPERTIES\n" + s + "\n")));
            // Closing input gives the host end of input. Without it, the host could wait for more
            // commands and ReadToEnd would never return.
            host.StandardInput.Close();
            // Output is read to the end before waiting. Waiting first can deadlock once the output
            // pipe buffer fills.
            string output = host.StandardOutput.ReadToEnd();
            Assert.True(host.WaitForExit(60000));
            // Carriage returns are removed so expectations written with \n match on every
            // platform. Splitting on the prompt gives one piece per PROPERTIES run, in sending
            // order.
            return output.Replace("\r", "").Split(new[] { "Select object: \n" }, StringSplitOptions.RemoveEmptyEntries);
        }
    }

    /// <summary>
    /// Worked values: the 3,4 line has length 5. Location Y 7.5 is 5 plus the scale dependent
    /// offset 2.5. Five U and three V parameters give 4 and 2 bays. The region's bounds are the min
    /// and max of its boundary points. Stored paths 0;2 are shown one-based as [1; 3]. Handle 90
    /// has no end shape, and its EndNode still shows W10x12.
    /// </summary>
    [Theory]
    [InlineData("10", "Curve\n  StartPoint:\n    X = 0\n", "  EndPoint:\n    X = 3\n    Y = 4\n", "  Length = 5\n")]   // curves and points
    [InlineData("12", "DBText [", "  Height = 2.5\n  Justify = BaseLeft\n  Rotation = 0.5\n  Position = {X=1, Y=2, Z=0}\n")]
    [InlineData("13", "  Height = Not shown at the current annotation scale\n")]                               // annotative, not at the current scale
    [InlineData("21", "MultiViewBlockReference [", "ViewBlockInstanceData = [{ViewBlockName=DoorPlan, Offset=(1,0,0), Rotation=0}]", "Location = {X=10, Y=7.5, Z=0}", "Scale = {X=1, Y=1, Z=1}")]
    [InlineData("21", "  DoorData\n    Width = 1.2\n    OnLayer = 0\n")]                                              // property sets
    [InlineData("40", "EntityInterference\n  HostId = (51)\n  InterferenceId = (10)\n  Additive = True\n")]
    [InlineData("41", "SpaceInterference\n  SpaceId = (51)\n  InterferenceId = (10)\n  Subtractive = True\n")]
    [InlineData("42", "MemberInterference\n  MemberId = (51)\n")]
    [InlineData("51", "Material\n  Body = Concrete\n")]
    [InlineData("51", "Edges = [{StartPoint=(0,0,0), EndPoint=(4,0,0), Length=4}; ", "{StartPoint=(2,2,0), EndPoint=(1,1,0), Length=1.4142135623731}]")]
    [InlineData("52", "  NumberBaysX = 4\n  NumberBaysY = 2\n")]
    [InlineData("53", "  Origin:\n    X = 1\n", "  LowerBound:\n    X = 1\n    Y = 1\n", "  UpperBound:\n    X = 3\n    Y = 2\n")]
    [InlineData("54", "FeatureControlFrame [", "  Location = {X=5, Y=5, Z=0}\n")]
    [InlineData("55", "PolyFaceMesh [sys16#304]\n  Vertices = [(0,0,0); (1,0,0)]\n")]                                                        // polyface: no face records
    [InlineData("56", "PolygonMesh [Common#305]\n  Vertices = [(0,0,1); (1,1,2)]\n")]
    [InlineData("57", "Spline\n  ControlPoints = [(0,0,0); (1,2,0); (4,0,0)]\n  FitPoints = [(0,0,0); (4,0,0)]\n")]
    [InlineData("59", "  MassGroupAttachedTo = (58)\n")]
    [InlineData("10", "  BoundSpaces = Yes\n")]
    [InlineData("10", "  Notes = Check the clearance\n  ReferenceDocuments = [(104)]\n")]
    [InlineData("70", "CustomLineWorkRules = [{Component=Defining line, Context=On defining line, Color=red, Description=Outline}; {Component=Glazing, Context=Within subdivision 3, Color=ByLayer, Description=(none)}]\n  UseObjectDisplayProperties = True\n")]
    [InlineData("81", "  EdgePath = [1; 3]\n  ProfileName = Mullion\n")]
    [InlineData("82", "  PrimaryPath = [1; 2]\n  SecondaryPath = [1; 3]\n")]
    [InlineData("83", "  Type = Style\n  StyleName = Elevation\n")]
    [InlineData("84", "  CellAdjustment = Grow\n  MaintainHalfCellSize = True\n  AdjustmentCells = Start and End\n")]
    [InlineData("85", "  Vertices = [(0,0,0); (1,0,0); (0,1,0); (1,1,0)]\n")]
    [InlineData("86", "  Dimscale = 1\n  TextRotation = 0.25\n  TextPosition = {X=2, Y=1, Z=0}\n")]
    [InlineData("87", "  FlipX = True\n  FlipY = False\n  FlipZ = False\n")]
    [InlineData("88", "  MeasureToCenter = True\n  EndElevationOffset = Wall top\n  StartElevationOffset = Wall bottom\n")]
    [InlineData("90", "  StartNode = {ShapeName=W10x12, Offset=(0,0.1)}\n  EndNode = {ShapeName=W10x12, Offset=(0,0.2)}\n")]
    public void Properties_ShowEachKindOfObject(string handle, params string[] expected)
    {
        if (shown == null)
        {
            // The extra newline after each handle makes each selection hold exactly one object.
            string[] outputs = RunProperties(Handles.Select(h => h + "\n").ToArray());
            shown = Handles.Select((h, i) => new { h, text = outputs[i] }).ToDictionary(x => x.h, x => x.text);
        }
        // Only substrings are checked, so further lines in the output do not fail a case.
        foreach (string text in expected)
            Assert.Contains(text, shown[handle]);
    }

    [Fact]
    public void Properties_OfTwoObjects_ShowWhichDiffer()
    {
        // Comparing 10 with itself must mark nothing, so equal values never report a difference.
        string[] outputs = RunProperties("10\n110", "21\n121", "10\n10");
        // The parent EndPoint is marked because a child differs, while the equal Z stays unmarked.
        Assert.Contains("  EndPoint:  <> differs\n    X = 3 | 6  <> differs\n    Y = 4 | 8  <> differs\n    Z = 0 | 0\n", outputs[0]);
        Assert.Contains("  Notes = Check the clearance | (none)  <> differs\n  ReferenceDocuments = [(104)] | []  <> differs\n", outputs[0]);
        Assert.DoesNotContain("DoorData", outputs[0]);   // no property sets, no provider
        Assert.Contains("    Width = 1.2 | 1.5  <> differs\n    OnLayer = 0 | 0\n", outputs[1]);
        Assert.DoesNotContain("Internal", outputs[1]);                   // a hidden set definition
        // 121 has no scale dependent offset, so its Y stays 5 while 21 shows 7.5.
        Assert.Contains("  Location = {X=10, Y=7.5, Z=0} | {X=10, Y=5, Z=0}  <> differs\n", outputs[1]);
        Assert.DoesNotContain("differs", outputs[2]);
    }

    [Fact]
    public void GenericProviders_ShowVectorAndPointValues()
    {
        // As the host program loads 007; the manager finds its factories.
        System.Reflection.Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "007_AutodeskAecPropertyManagementCus.dll"));
        PropertyProviderManager manager = PropertyProviderManager.getInstance();
        foreach (object[] pair in new[] { new object[] { new Vector3d(1, 2, 3), new Vector3d(1, 2, 4) }, new object[] { new Vector2d(1, 2), new Vector2d(1, 5) }, new object[] { new Point2d(1, 2), new Point2d(1, 5) } })
        {
            // One pair gives a root provider whose single child holds the value's components.
            IPropertyProvider root = manager.createProvider(pair[0], pair[1], "v", "v", null);
            Assert.False(root.arePropertiesEquivalent());
            IPropertyProvider provider = Assert.Single(root.ChildProviders.Cast<IPropertyProvider>());
            provider.collectProperties();
            IObjectProperties first = provider.objectPropertiesAt(0);
            // Take(2) is needed because Vector3d also has a Z. Both 2d types have only X and Y.
            Assert.Equal(new object[] { "X", "Y" }, first.PropertyDescriptors.Cast<IPropertyDescriptor>().Select(d => d.Name).Take(2));
            // Descriptor 1 is Y, and Y is 2 in every first value.
            Assert.Equal(2.0, first.getValue((IPropertyDescriptor)first.PropertyDescriptors[1]));
            // A value compared with itself must come out equivalent.
            Assert.True(manager.createProvider(pair[0], pair[0], "v", "v", null).arePropertiesEquivalent());
        }
    }
}
