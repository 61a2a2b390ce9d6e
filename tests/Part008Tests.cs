using System;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Ribbon;
using Autodesk.AutoCAD.Windows.Data;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Roadway.DatabaseServices;
using Autodesk.Civil.Windows;
using Xunit;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

// Part 008: the intersection queries and the context rules, on a drawing opened in the CAD host stand-in
// with the rules' selection picked in its editor.
[Collection("CadHost")]
public class Part008Tests : IDisposable
{
    /// <summary>
    /// A3 is used by two roads of D1 and one of D2. B2 is used once in D1 and once in D2. Corridor
    /// C1 is referenced by D1 and D2, and D3 has no corridor. A4 and B3 belong to no intersection.
    /// 306 links networks 301 and 300.
    /// </summary>
    private const string Drawing =
        "Alignment handle=A1 AlignmentType=Centerline UpdateMode=Dynamic\n" +
        "Alignment handle=A2 AlignmentType=CurbReturn UpdateMode=Dynamic\n" +
        "Alignment handle=A3 AlignmentType=Offset UpdateMode=Dynamic IsReferenceObject=true\n" +
        "Alignment handle=A4 AlignmentType=Offset IsReferenceObject=true\n" +
        "Profile handle=B1 ProfileType=CurbReturnProfile UpdateMode=Dynamic\n" +
        "Profile handle=B2 ProfileType=OffsetProfile UpdateMode=Dynamic\n" +
        "Profile handle=B3 ProfileType=CurbReturnProfile\n" +
        "Corridor handle=C1\nCorridor handle=C2\n" +
        "Intersection handle=D1 CorridorId=C1\n" +
        "IntersectionRegion owner=D1 CurbReturnAlignmentId=A1\n" +
        "IntersectionRegion owner=D1 CurbReturnAlignmentId=A2 CurbReturnProfileId=B1\n" +
        "IntersectionRoad owner=D1 OffsetLeftAlignmentId=A3 OffsetRightProfileId=B2\n" +
        "IntersectionRoad owner=D1 OffsetRightAlignmentId=A3\n" +
        "Intersection handle=D2 CorridorId=C1\n" +
        "IntersectionRoad owner=D2 OffsetLeftAlignmentId=A3 OffsetLeftProfileId=B2\n" +
        "Intersection handle=D3\n" +
        "SampleLineGroup handle=E0\nSampleLineGroup handle=E5\n" +
        "SampleLine handle=E1 GroupId=E0\nSampleLine handle=E2 GroupId=E0\nSampleLine handle=E6 GroupId=E5\n" +
        "Section handle=E3 ParentId=E1\nSectionView handle=E4 ParentEntityId=E1 ProjectedObjectIds=101\n" +
        "MassHaulLine handle=F1\nMassHaulLine handle=F3\nMassHaulView handle=F2 MassHaulLineId=F1\n" +
        "CogoPoint handle=101 IsSurveyPoint=true\nCogoPoint handle=103\n" +
        "ProfileView handle=100 ProjectedObjectIds=101;103\nProfileView handle=104\n" +
        "LabelGroup handle=102 FeatureId=100\n" +
        "Assembly handle=200\nAssembly handle=204\n" +
        "Subassembly handle=201 AssemblyId=200\nSubassembly handle=202 AssemblyId=200\n" +
        "Subassembly handle=203\nSubassembly handle=205 AssemblyId=204\n" +
        "Network handle=300\nNetwork handle=301\n" +
        "Part handle=302 NetworkId=300\nPart handle=303 NetworkId=300\nPart handle=304 NetworkId=301\n" +
        "ProfileViewPart handle=305 ModelPartId=302\n" +
        "Interference handle=306 Network1Id=301 Network2Id=300\n" +
        "ViewFrameGroup handle=500\nViewFrameGroup handle=503\n" +
        "ViewFrame handle=501 GroupId=500\nMatchLine handle=502 GroupId=500\nViewFrame handle=504 GroupId=503\n";

    private readonly string dir = Path.Combine(Path.GetTempPath(), "part008-" + Guid.NewGuid().ToString("N"));
    private readonly Document doc;

    public Part008Tests()
    {
        Directory.CreateDirectory(dir);
        string path = Path.Combine(dir, "roads.dwg.txt");
        File.WriteAllText(path, Drawing);
        // False opens the drawing for writing. The tests later erase a point and set subassembly
        // generators.
        doc = Application.DocumentManager.Open(path, false);
    }

    public void Dispose() => Directory.Delete(dir, true);

    /// <summary>
    /// Handles in the drawing are hexadecimal, so "A1" is 161 and "101" is 257.
    /// </summary>
    private ObjectId Id(string handle) => doc.Database.GetObjectId(false, new Handle(Convert.ToInt64(handle, 16)), 0);

    private T Get<T>(string handle) where T : DBObject => (T)Id(handle).GetObject(OpenMode.ForRead);

    /// Picks the objects in the editor and gives the host's bound selection of them.
    private Selection Select(params string[] handles)
    {
        // This replaces the editor's pick. An empty array clears it, which the empty selection
        // cases rely on.
        doc.Editor.SetImpliedSelection(handles.Select(Id).ToArray());
        return Application.UIBindings.Collections.Selection;
    }

    /// <summary>
    /// Takes the single object of a one-object pick.
    /// </summary>
    private object Item(string handle) => Select(handle)[0];

    [Fact]
    public void DynamicKindsOfAlignmentsAndProfiles()
    {
        Assert.True(IntersectionUtil.IsDynamicCurbReturnAlignment(Get<Alignment>("A2")));
        Assert.False(IntersectionUtil.IsDynamicCurbReturnAlignment(Get<Alignment>("A1")));
        Assert.True(IntersectionUtil.IsDynamicOffsetAlignment(Get<Alignment>("A3")));
        Assert.False(IntersectionUtil.IsDynamicOffsetAlignment(Get<Alignment>("A4")));
        Assert.False(IntersectionUtil.IsDynamicOffsetAlignment(null));
        Assert.True(IntersectionUtil.IsDynamicCurbReturnProfile(Get<Profile>("B1")));
        Assert.False(IntersectionUtil.IsDynamicCurbReturnProfile(Get<Profile>("B3")));
        Assert.True(IntersectionUtil.IsDynamicOffsetProfile(Get<Profile>("B2")));
        Assert.False(IntersectionUtil.IsDynamicOffsetProfile(null));
    }

    [Fact]
    public void CurbReturnsAreFoundInTheRegions()
    {
        Assert.True(IntersectionUtil.IsIXCRAlignment(Get<Alignment>("A2")));
        Assert.False(IntersectionUtil.IsIXCRAlignment(Get<Alignment>("A3")));
        Assert.True(IntersectionUtil.IsIXCRProfile(Get<Profile>("B1")));
        Assert.False(IntersectionUtil.IsIXCRProfile(Get<Profile>("B3")));
        Assert.Equal(Id("D1"), IntersectionUtil.AlignmentIXId(Get<Alignment>("A2")));
        Assert.Equal(Id("D1"), IntersectionUtil.ProfileIXId(Get<Profile>("B1")));
        // B3 is a curb return profile that no region lists, so no intersection is found.
        Assert.Equal(ObjectId.Null, IntersectionUtil.IXIdFromCurbReturnProfile(Get<Profile>("B3")));
        // Only curb return and offset alignments are looked up.
        Assert.Equal(ObjectId.Null, IntersectionUtil.AlignmentIXId(Get<Alignment>("A1")));
        Assert.Equal(ObjectId.Null, IntersectionUtil.AlignmentIXId(null));
    }

    [Fact]
    public void OffsetsAreCountedPerRoad()
    {
        // A3 is counted once per road that uses it, three in all. The last intersection found is
        // D2.
        Assert.Equal(3, IntersectionUtil.NumOffsetBelongsToIX(Get<Alignment>("A3"), out ObjectId last));
        Assert.Equal(Id("D2"), last);
        // With no intersection, the count is 0 and the out id is Null.
        Assert.Equal(0, IntersectionUtil.NumOffsetBelongsToIX(Get<Alignment>("A4"), out last));
        Assert.Equal(ObjectId.Null, last);
        // B2 is counted once in D1, as a right profile, and once in D2, as a left profile.
        Assert.Equal(2, IntersectionUtil.NumOffsetBelongsToIX(Get<Profile>("B2")));
        Assert.Equal(Id("D2"), IntersectionUtil.AlignmentIXId(Get<Alignment>("A3")));
        Assert.Equal(Id("D2"), IntersectionUtil.ProfileIXId(Get<Profile>("B2")));
    }

    [Fact]
    public void CorridorsOfIntersections()
    {
        Assert.True(IntersectionUtil.IsIXCorridor(Get<Corridor>("C1")));
        Assert.False(IntersectionUtil.IsIXCorridor(Get<Corridor>("C2")));
        Assert.False(IntersectionUtil.IsIXCorridor(null));
        // Both D1 and D2 name C1 as their corridor.
        Assert.Equal(2, IntersectionUtil.NumIXsInCorridor(Get<Corridor>("C1")));
        Assert.Equal(0, IntersectionUtil.NumIXsInCorridor(null));
        Assert.Equal(Id("D1"), IntersectionUtil.CorridorIXId(Id("C1")));
        // A null id finds the intersection without a corridor.
        Assert.Equal(Id("D3"), IntersectionUtil.CorridorIXId(ObjectId.Null));
    }

    [Fact]
    public void SelectionsOfKinds()
    {
        // On an empty pick, ContainsOnly... is false while IsOffsetAlignment is true, so the two
        // rule families differ on empty input.
        Selection none = Select();
        Assert.False(ContextRuleHelpers.ContainsOnlyWithDerivedClass(none, typeof(Alignment)));
        Assert.True(ContextRuleHelpers.IsOffsetAlignment(none));
        Assert.False(ContextRuleHelpers.HasMoreThanOneTypes(none));
        Assert.True(ContextRuleHelpers.ContainsOnlyWithDerivedClass(Select("A1", "B1"), typeof(Profile), typeof(Alignment)));
        Assert.False(ContextRuleHelpers.ContainsOnlyWithDerivedClass(Select("A1", "C1"), typeof(Alignment)));
        // A4 is not dynamic, yet it passes, so this rule looks at the alignment type only.
        Assert.True(ContextRuleHelpers.IsOffsetAlignment(Select("A3", "A4")));
        Assert.False(ContextRuleHelpers.IsCurbReturnAlignment(Select("A2", "A3")));
        Assert.False(ContextRuleHelpers.IsOffsetAlignment(Select("A3", "C1")));
        Assert.True(ContextRuleHelpers.HasMoreThanOneTypes(Select("A1", "B1")));
        Assert.True(ContextRuleHelpers.IsSameSectionType(Select("E3")));
        Assert.False(ContextRuleHelpers.IsSameSectionType(Select("E3", "E4")));
    }

    [Fact]
    public void ReferencesAndSurveyPointsByTheirProperties()
    {
        Assert.True(ContextRuleHelpers.ContainsOnlyReferenceEnts(Select("A3", "A4")));
        Assert.False(ContextRuleHelpers.ContainsOnlyReferenceEnts(Select("A4", "A1")));
        Assert.True(ContextRuleHelpers.IsSurveyPoint(Select("101")));
        Assert.False(ContextRuleHelpers.IsSurveyPoint(Select("101", "103")));
        // An empty pick counts as survey points.
        Assert.True(ContextRuleHelpers.IsSurveyPoint(Select()));
    }

    [Fact]
    public void MembershipOfIntersections()
    {
        // The counts match the drawing: A2 1, A3 3, B1 1, B2 2, C1 2, C2 0.
        Assert.Equal(new[] { 1, 3, 1, 2, 2, 0 }, new[] { "A2", "A3", "B1", "B2", "C1", "C2" }.Select(h => ContextRuleHelpers.NumBelongsToIX(Item(h))));
        Assert.True(ContextRuleHelpers.BelongsToOnlyOneIX(Item("A2")));
        Assert.True(ContextRuleHelpers.BelongsToMoreThanOneIX(Item("C1")));
        Assert.False(ContextRuleHelpers.BelongsToMoreThanOneIX(Item("A1")));
    }

    [Fact]
    public void SampleLinesSectionsAndMassHaul()
    {
        Assert.True(ContextRuleHelpers.IsSLinSLG(Select("E1", "E2")));
        Assert.False(ContextRuleHelpers.IsSLinSLG(Select("E1", "E6")));
        Assert.False(ContextRuleHelpers.IsSLinSLG(Select("E1", "E3")));
        // These rules take no selection argument and read the editor's current pick. E3 and E4
        // both refer to sample line E1.
        Select("E3", "E4");
        Assert.True(ContextRuleHelpers.IsSectionInTheView());
        Select("E4");
        Assert.False(ContextRuleHelpers.IsSectionInTheView());
        Select("F2", "F1");
        Assert.True(ContextRuleHelpers.IsMHLinthisMHV());
        Select("F3", "F2");
        Assert.False(ContextRuleHelpers.IsMHLinthisMHV());
    }

    [Fact]
    public void ProjectionsArePicksOnTheirMarkers()
    {
        Select();
        Assert.False(ContextRuleHelpers.ContainsOnlyProfileProjectionEnts());
        // The second argument is the subentity marker. View 100 projects two objects, so markers 1
        // and 2 pass while 3 below does not.
        doc.Editor.SetImpliedSelection(new[] { new SelectedObject(Id("100"), (IntPtr)1), new SelectedObject(Id("100"), (IntPtr)2) });
        Assert.True(ContextRuleHelpers.ContainsOnlyProfileProjectionEnts());
        Assert.False(ContextRuleHelpers.ContainsOnlySectionProjectionEnts());
        doc.Editor.SetImpliedSelection(new[] { new SelectedObject(Id("100"), (IntPtr)1), new SelectedObject(Id("100"), (IntPtr)3) });
        Assert.False(ContextRuleHelpers.ContainsOnlyProfileProjectionEnts());
        doc.Editor.SetImpliedSelection(new[] { new SelectedObject(Id("E4"), (IntPtr)1) });
        Assert.True(ContextRuleHelpers.ContainsOnlySectionProjectionEnts());
        // The view's own graphics, and a projection of an erased object, are no projections.
        doc.Editor.SetImpliedSelection(new[] { new SelectedObject(Id("E4"), IntPtr.Zero) });
        Assert.False(ContextRuleHelpers.ContainsOnlySectionProjectionEnts());
        // This runs after the section checks, because E4 also projects 101.
        Get<CogoPoint>("101").Erase();
        doc.Editor.SetImpliedSelection(new[] { new SelectedObject(Id("100"), (IntPtr)1) });
        Assert.False(ContextRuleHelpers.ContainsOnlyProfileProjectionEnts());
    }

    [Fact]
    public void SubassembliesAndTheirAssembly()
    {
        // The flag lets the assembly itself be part of the pick. 203 has no assembly, and 200
        // alone holds no subassembly.
        Assert.True(ContextRuleHelpers.ContainsSubassembliesOfSameAssembly(Select("201", "202"), false));
        Assert.False(ContextRuleHelpers.ContainsSubassembliesOfSameAssembly(Select("201", "205"), false));
        Assert.False(ContextRuleHelpers.ContainsSubassembliesOfSameAssembly(Select("201", "203"), false));
        Assert.True(ContextRuleHelpers.ContainsSubassembliesOfSameAssembly(Select("200", "201", "202"), true));
        Assert.False(ContextRuleHelpers.ContainsSubassembliesOfSameAssembly(Select("204", "201"), true));
        Assert.False(ContextRuleHelpers.ContainsSubassembliesOfSameAssembly(Select("200"), true));
        Assert.True(ContextRuleHelpers.HasParentAssembly(Item("201")));
        Assert.False(ContextRuleHelpers.HasParentAssembly(Item("203")));
        // Before a generator is set this is false. Only the Default mode counts as from polyline.
        Assert.False(ContextRuleHelpers.IsFromPolyline(Item("201")));
        Get<Subassembly>("201").GeometryGenerator = new SubassemblyGenerator { GeometryGenerateMode = SubassemblyGeometryGenerateMode.Default };
        Get<Subassembly>("202").GeometryGenerator = new SubassemblyGenerator { GeometryGenerateMode = SubassemblyGeometryGenerateMode.UseDotNet };
        Assert.True(ContextRuleHelpers.IsFromPolyline(Item("201")));
        Assert.False(ContextRuleHelpers.IsFromPolyline(Item("202")));
    }

    [Fact]
    public void PartsOfOneNetwork()
    {
        Assert.False(ContextRuleHelpers.IsInSameNetwork(Select()));
        // 305 counts through its model part 302, which belongs to network 300.
        Assert.True(ContextRuleHelpers.IsInSameNetwork(Select("302", "303", "305")));
        Assert.True(ContextRuleHelpers.IsInSameNetwork(Select("305", "303")));
        Assert.False(ContextRuleHelpers.IsInSameNetwork(Select("302", "304")));
        // An interference shares the network of the part picked with it. Picked alone, its own id
        // comes back.
        Assert.Equal(Id("300"), ContextRuleHelpers.FindCommonNetwork(new ObjectIdCollection(new[] { Id("306"), Id("302") })));
        Assert.Equal(Id("301"), ContextRuleHelpers.FindCommonNetwork(new ObjectIdCollection(new[] { Id("306"), Id("304") })));
        Assert.Equal(Id("306"), ContextRuleHelpers.FindCommonNetwork(new ObjectIdCollection(new[] { Id("306") })));
    }

    [Fact]
    public void ViewsAndViewFrameGroups()
    {
        // Label group 102 belongs to view 100 through its feature id.
        Assert.True(ContextRuleHelpers.IsInSameView(Select("100", "102")));
        Assert.False(ContextRuleHelpers.IsInSameView(Select("100", "104")));
        Assert.False(ContextRuleHelpers.IsInSameView(Select("100", "A1")));
        // A group counts together with its own frames and match lines, but two groups do not.
        Assert.True(ContextRuleHelpers.IsInSameVFG(Select("501", "502", "500")));
        Assert.False(ContextRuleHelpers.IsInSameVFG(Select("501", "504")));
        Assert.False(ContextRuleHelpers.IsInSameVFG(Select("500", "503")));
    }

    [Fact]
    public void RibbonTabsByTheirVisibility()
    {
        var tabs = RibbonServices.CreateRibbonPaletteSet().RibbonControl.Tabs;
        // The ids carry a prefix so they cannot clash with tabs the host already has.
        tabs.Add(new Autodesk.Windows.RibbonTab { Id = "Part008.Shown" });
        tabs.Add(new Autodesk.Windows.RibbonTab { Id = "Part008.Hidden", IsVisible = false });
        Assert.True(ContextRuleHelpers.IsTabVisible("Part008.Shown"));
        Assert.False(ContextRuleHelpers.IsTabVisible("Part008.Hidden"));
        // An id with no tab counts as not visible.
        Assert.False(ContextRuleHelpers.IsTabVisible("Part008.None"));
    }
}
