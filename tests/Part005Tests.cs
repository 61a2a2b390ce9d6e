/*
 * Tests for the civil wrapper types, run against small text drawings that each test writes and
 * loads into a Database. Objects are opened by handle, and reflection reaches the wrappers'
 * non-public constructors and a network's internal object, so the tests can build wrapper types
 * directly. The tests cover pressure part sizes by domain and their value equality, and pipe run
 * enumeration and removal with their argument checks. They also cover an enumerator that outlives
 * a removal, and super elevation element setters with their range checks. Each test instance owns
 * a temporary folder, created in the constructor and deleted with its contents in Dispose.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Land.DatabaseServices;
using Xunit;

// Parts 005 and 018, the civil wrapper pieces, over drawings the tests write.
public class Part005Tests : IDisposable
{
    /// <summary>
    /// The "N" Guid format gives a folder name unique to this instance, and xUnit builds a new
    /// instance for each test, so tests never share drawings.
    /// </summary>
    private readonly string m_dir = Path.Combine(Path.GetTempPath(), "Part005Tests_" + Guid.NewGuid().ToString("N"));

    public Part005Tests() { Directory.CreateDirectory(m_dir); }

    public void Dispose() { Directory.Delete(m_dir, true); }

    /// <summary>
    /// Every call writes to the same d.dwg and overwrites the previous content, so a test should
    /// load one drawing at a time. The database starts empty and is not tied to a document before
    /// ReadDwgFile fills it from the file.
    /// </summary>
    private Database Drawing(params string[] lines)
    {
        string path = Path.Combine(m_dir, "d.dwg");
        File.WriteAllLines(path, lines);
        var db = new Database(false, true);
        db.ReadDwgFile(path, FileShare.Read, false, null);
        return db;
    }

    /// <summary>
    /// Handles in the drawing text are hexadecimal, so "handle=20" is reached as Get(db, 0x20), and
    /// "handle=5" as Get(db, 5). Objects open for write so tests can change them, and the cast
    /// throws if the handle names an object of another type.
    /// </summary>
    private static T Get<T>(Database db, long handle) where T : DBObject =>
        (T)db.GetObjectId(false, new Handle(handle), 0).GetObject(OpenMode.ForWrite);

    // The wrapper library's internal constructors take native pointers, as the rest of the host's library hands them.
    private static T Wrap<T>(params object[] args) =>
        (T)typeof(T).GetConstructors(BindingFlags.Instance | BindingFlags.NonPublic).Single(c => c.GetParameters().Length == args.Length)
            .Invoke(args.Select(a => a is Pointer p ? (object)Address(p) : a).ToArray());

    /// <summary>
    /// Wrap uses this to turn each boxed Pointer argument into an IntPtr before invoking the
    /// constructor; other arguments pass unchanged. Wrap picks the single non-public instance
    /// constructor whose parameter count matches the arguments, and Single throws if none or
    /// several match.
    /// </summary>
    private static unsafe IntPtr Address(Pointer p) => (IntPtr)Pointer.Unbox(p);

    /// <summary>
    /// The network's internal GetImpObj result goes straight to the collection's one-argument
    /// constructor; if it comes back as a boxed Pointer, Wrap converts it to an IntPtr first.
    /// </summary>
    private static PressurePipeRunCollection Runs(PressurePipeNetwork network) =>
        Wrap<PressurePipeRunCollection>(typeof(PressurePipeNetwork).GetMethod("GetImpObj", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(network, null));

    [Fact]
    public void PartSizes_OfAPartsList_ByDomain_WithEqualityAndProperties()
    {
        // Sizes lists domain:diameter pairs: two pipe sizes, one elbow and one valve, so each
        // domain query below has a known count.
        Database db = Drawing("PressurePartList handle=5 Name=PVC Sizes=Pipe:110;Pipe:160;Elbow:110;Valve:110");
        var list = Get<PressurePartList>(db, 5);

        var pipes = list.GetParts(PressurePartDomainType.Pipe);
        // Pipe sizes come back in drawing order, 110 then 160, read through the outside diameter
        // property.
        Assert.Equal(new[] { 110.0, 160.0 }, pipes.Select(p => (double)p.GetProperty(PressurePartContextType.OutsideDiameter)));
        Assert.All(pipes, p => Assert.True(p.IsValid && p.Domain == PressurePartDomainType.Pipe && p.PartType == PressurePartType.Pipe));
        Assert.Equal(PressurePartType.Elbow, list.GetParts(PressurePartDomainType.Fitting).Single().PartType);
        Assert.Equal(PressurePartType.Valve, list.GetParts(PressurePartDomainType.Appurtenance).Single().PartType);

        // A second GetParts call builds fresh wrapper objects, so equality must be by value: both
        // Equals overloads, the hash code and PartSizeGuid agree for the same size.
        var again = list.GetParts(PressurePartDomainType.Pipe)[0];
        Assert.NotSame(pipes[0], again);
        Assert.True(pipes[0].Equals(again));
        Assert.True(pipes[0].Equals((object)again));
        Assert.Equal(pipes[0].GetHashCode(), again.GetHashCode());
        Assert.Equal(pipes[0].PartSizeGuid, again.PartSizeGuid);
        // A different size, a null and an object of another type all compare unequal; none of them
        // throws.
        Assert.False(pipes[0].Equals(pipes[1]));
        Assert.False(pipes[0].Equals((PressurePartSize)null));
        Assert.False(pipes[0].Equals((object)"PVC"));
    }

    /// <summary>
    /// N1 has runs on both alignments, with A1 as its reference, and N2 has a run only on A2. A run
    /// of N2 therefore shares an alignment with N1 but belongs to the other network.
    /// </summary>
    private const string Network =
        "Alignment handle=10 Name=A1 Points=0,0,0;100,0,0\n" +
        "Alignment handle=11 Name=A2 Points=0,10,0;100,10,0\n" +
        "PressurePartList handle=5 Name=PVC Sizes=Pipe:110\n" +
        "PressurePipeNetwork handle=20 Name=N1 PipeRunAlignmentIds=10;11 ReferenceAlignmentId=10\n" +
        "PressurePipeNetwork handle=21 Name=N2 PipeRunAlignmentIds=11";

    [Fact]
    public void PipeRuns_AreEnumerated_AndRemovedWithTheirPartsAndPath()
    {
        Database db = Drawing(Network.Split('\n'));
        var network = Get<PressurePipeNetwork>(db, 0x20);
        PressurePipeRunCollection runs = Runs(network);
        // Runs come out in the order of PipeRunAlignmentIds, 0x10 then 0x11.
        Assert.Equal(new[] { 0x10L, 0x11L }, runs.Select(r => r.AlignmentId.Handle.Value));

        var size = Get<PressurePartList>(db, 5).GetParts(PressurePartDomainType.Pipe)[0];
        ObjectId pipeId = network.AddLinePipe(new LineSegment3d(new Point3d(0, 0, 0), new Point3d(6, 0, 0)), size);
        // The part itself is the constructor argument for the part data, whose single entry is the
        // 110 diameter of the size used.
        Assert.Equal(110.0, Wrap<PressureNetworkPartData>((PressurePart)pipeId.GetObject(OpenMode.ForRead)).Single().Value);

        // Removing the first run with (true, false) erases the pipe added on it but leaves
        // alignment 0x10; RemoveAt(0, true) then erases alignment 0x11 with the last run.
        runs.Remove(runs[0], true, false);
        Assert.True(pipeId.IsErased);
        Assert.False(Get<Alignment>(db, 0x10).IsErased);
        Assert.Equal(1, runs.Count);
        runs.RemoveAt(0, true);
        Assert.True(db.GetObjectId(false, new Handle(0x11), 0).IsErased);
        Assert.Equal(0, runs.Count);
    }

    [Fact]
    public void PipeRuns_Remove_RefusesNullAForeignRunAndOneGone()
    {
        Database db = Drawing(Network.Split('\n'));
        PressurePipeRunCollection runs = Runs(Get<PressurePipeNetwork>(db, 0x20));
        PressurePipeRun foreign = Runs(Get<PressurePipeNetwork>(db, 0x21))[0];

        // Each refusal, whether a null or a run from N2, leaves the collection unchanged, so two
        // runs remain.
        Assert.Throws<ArgumentNullException>(() => runs.Remove(null, false, false));
        Assert.Throws<ArgumentException>(() => runs.Remove(foreign, false, false));
        Assert.Equal(2, runs.Count);
        PressurePipeRun first = runs[0];
        // Once a run is removed, passing it again is refused like a foreign one, and index 1 is
        // out of range because only one run is left.
        runs.Remove(first, false);
        Assert.Throws<ArgumentException>(() => runs.Remove(first, false));
        Assert.Throws<ArgumentOutOfRangeException>(() => runs[1]);
    }

    [Fact]
    public void PipeRunEnumerator_KeepsTheCountItStartedWith()
    {
        Database db = Drawing(Network.Split('\n'));
        PressurePipeRunCollection runs = Runs(Get<PressurePipeNetwork>(db, 0x20));
        // Current before the first MoveNext is refused. The enumerator keeps the count of two it
        // started with: after RemoveAt(1) the second MoveNext still succeeds, but Current at index
        // 1 is out of range, and the third MoveNext ends. Reset restarts at index 0, which still
        // holds the run on 0x10.
        using (var e = runs.GetEnumerator())
        {
            Assert.Throws<InvalidOperationException>(() => e.Current);
            Assert.True(e.MoveNext());
            runs.RemoveAt(1, false);
            Assert.True(e.MoveNext());
            Assert.Throws<ArgumentOutOfRangeException>(() => e.Current);
            Assert.False(e.MoveNext());
            e.Reset();
            Assert.True(e.MoveNext());
            Assert.Equal(0x10L, e.Current.AlignmentId.Handle.Value);
        }
    }

    [Fact]
    public unsafe void SuperElevationElements_CheckedSetters()
    {
        // The alignment is created natively, and nothing managed owns it, so the finally block
        // destroys it whether or not an assertion fails.
        AeccDbAlignment* alignment = AeccDbAlignment.create(0, 50);
        try
        {
            // Pointer.Box keeps the typed native pointer as an object so that Wrap can hand it to
            // the constructor as an IntPtr.
            var data = Wrap<SuperElevationData>(Pointer.Box(alignment, typeof(AeccDbAlignment*)));
            Assert.Equal(2, data.Count);
            SuperElevationDataElement second = data.ElementAt(1);
            Assert.Equal(50, second.RawStation);

            second.SmoothingCurveLength = 12.5;
            second.SetSegmentCrossSlope(SuperElevationCrossSegmentType.SuperRightInLaneCrossSlope, -0.02);
            second.TransitionPointType = SuperElevationTransitionPointType.SuperEndFullSuper;
            // A negative length, an oversized length, an enum value outside the defined segments
            // and a NaN slope are each refused; the reads below show that the refused sets left
            // the earlier values in place.
            Assert.Throws<ArgumentOutOfRangeException>(() => second.SmoothingCurveLength = -1);
            Assert.Throws<ArgumentOutOfRangeException>(() => second.SmoothingCurveLength = 2e24);
            Assert.Throws<ArgumentException>(() => second.SetSegmentCrossSlope((SuperElevationCrossSegmentType)4, 0.02));
            Assert.Throws<ArgumentException>(() => second.SetSegmentCrossSlope(SuperElevationCrossSegmentType.SuperLeftInLaneCrossSlope, double.NaN));

            // The elements wrap the alignment's data in place: a new enumeration sees the values kept.
            SuperElevationDataElement read = data.ElementAt(1);
            Assert.Equal(12.5, read.SmoothingCurveLength);
            Assert.Equal(SuperElevationTransitionPointType.SuperEndFullSuper, read.TransitionPointType);
            // The right in-lane slope is read back through the native call rather than the
            // wrapper, so it shows that the value set as SuperRightInLaneCrossSlope landed in the
            // native RightInLane segment.
            Assert.Equal(-0.02, Autodesk.Civil.Runtime.NativeMethods.GetCrossSlope((void*)read.UnmanagedObject,
                AeccSuperElevationDataElement.CrossSegmenttype.RightInLane));
        }
        finally
        {
            AeccDbAlignment.destroy(alignment);
        }
    }
}
