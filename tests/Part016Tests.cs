/*
 * Runs the CPCompare program in-process through its entry point on temporary files, folders and
 * zip archives, and checks what it prints or writes. With two paths the result goes to the
 * console; with a third path it is written as XML, which Run loads and returns so tests can query
 * it by XPath. Write and Zip build the inputs in a folder for each test, and Cui builds a small
 * menu, ribbon and workspace customization document. The last test drives the comparer objects
 * directly through CompareObjectGenerator.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Xml;
using Autodesk.AutoCAD.ADMigrator;
using Xunit;

// The compare program (016) and its comparers (010), run through CPCompare's Main.
public class Part016Tests : IDisposable
{
    /// <summary>
    /// Console.SetOut changes output for the whole process, so this lock keeps two calls to Main
    /// from redirecting or capturing each other's output.
    /// </summary>
    static readonly object ConsoleLock = new object();
    readonly string dir = Path.Combine(Path.GetTempPath(), "Part016Tests" + Guid.NewGuid().ToString("N"));

    public Part016Tests() { Directory.CreateDirectory(dir); }
    public void Dispose() { Directory.Delete(dir, true); }

    string Write(string name, string text)
    {
        string path = Path.Combine(dir, name);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, text);
        return path;
    }

    string Zip(string name, params string[] entriesAndTexts)
    {
        string path = Path.Combine(dir, name);
        // The remaining arguments alternate entry name and entry text; each entry's writer is
        // closed before the next entry is created, and disposing the archive writes it to the
        // file.
        using (ZipArchive zip = new ZipArchive(File.Create(path), ZipArchiveMode.Create))
            for (int i = 0; i < entriesAndTexts.Length; i += 2)
                using (StreamWriter w = new StreamWriter(zip.CreateEntry(entriesAndTexts[i]).Open()))
                    w.Write(entriesAndTexts[i + 1]);
        return path;
    }

    static int Main(string[] args, out string console)
    {
        lock (ConsoleLock)
        {
            TextWriter old = Console.Out;
            StringWriter sw = new StringWriter();
            Console.SetOut(sw);
            // Loads CPCompare by assembly name and calls its entry point with the argument array;
            // the int it returns is the exit code.
            try { return (int)Assembly.Load("CPCompare").EntryPoint.Invoke(null, new object[] { args }); }
            finally { Console.SetOut(old); console = sw.ToString(); }
        }
    }

    // CPCompare OLD NEW OUT: the written document's root.
    XmlElement Run(string oldPath, string newPath)
    {
        // A new output name for each run keeps several runs within one test from reading each
        // other's file.
        string output = Path.Combine(dir, "out" + Guid.NewGuid().ToString("N") + ".xml");
        string console;
        Assert.Equal(0, Main(new[] { oldPath, newPath, output }, out console));
        Assert.Equal("", console);
        XmlDocument doc = new XmlDocument();
        doc.Load(output);
        return doc.DocumentElement;
    }

    /// <summary>
    /// A path that matches nothing makes SelectSingleNode return null, and the test then fails with
    /// a NullReferenceException.
    /// </summary>
    static string Text(XmlElement root, string xpath) { return root.SelectSingleNode(xpath).InnerText; }

    static string Cui(string items, string tabPanels = "", string wsTabs = "")
    {
        // items follow the New item in the File menu, tabPanels follow the Draw panel in the Home
        // tab, and wsTabs follow the Home tab reference in the Drafting workspace.
        return "<CustSection><MenuGroup Name='ACAD'><PopMenuRoot><PopMenu ElementID='ID_MnFile' Name='File'>"
            + "<PopMenuItem ElementID='ID_New' Text='New' Macro='^C^C_new' MenuGroup='ACAD'/>" + items + "</PopMenu></PopMenuRoot>"
            + "<RibbonTabSourceRoot><RibbonTabSource ElementID='ID_TabHome' Text='Home'><RibbonPanelSourceReference PanelId='ID_PanelDraw'/>"
            + tabPanels + "</RibbonTabSource></RibbonTabSourceRoot></MenuGroup><Workspaces><Workspace Name='Drafting'>"
            + "<WSRibbonTabSourceReference MenuGroup='ACAD' TabId='ID_TabHome'><WSRibbonPanelSourceReference PanelId='ID_PanelDraw'/></WSRibbonTabSourceReference>"
            + wsTabs + "</Workspace></Workspaces></CustSection>";
    }

    [Fact]
    public void PlainFilesSameAndDifferentGoToTheConsole()
    {
        string a = Write("a.txt", "hello"), b = Write("b.txt", "hello"), c = Write("c.txt", "world");
        string console;
        Assert.Equal(0, Main(new[] { a, b }, out console));
        // With two paths the result XML is printed to the console instead of being written to a
        // file.
        Assert.Contains(">Files are Same!</FileCompareRoot>", console);
        Assert.Equal(0, Main(new[] { a, c }, out console));
        Assert.Contains(">Files are different!</FileCompareRoot>", console);
    }

    [Fact]
    public void CuiAndCuixFilesSameOrADifferenceTree()
    {
        string item = "<PopMenuItem ElementID='ID_Open' Text='Open...' Macro='^C^C_open' MenuGroup='ACAD'/>";
        string oldCui = Write("old.cui", Cui(item));
        // Other bytes, other file name, same content: the walk finds them equal.
        Assert.Equal("Same!", Text(Run(oldCui, Write("other.cui", Cui(item).Replace("><", ">\n  <"))), "/CuiCompareRoot/Result"));
        string newText = Cui(item.Replace("Open...", "Open a drawing"), "<RibbonPanelSourceReference PanelId='ID_PanelModify'/>");
        XmlElement cui = Run(oldCui, Write("new.cui", newText));
        Assert.Equal("Open...", Text(cui, "//ListCompareDifference[@Name='PopMenuItems']//DifferentValue[@Name='Text']/BaseValue"));
        Assert.Equal("Open a drawing", Text(cui, "//DifferentValue[@Name='Text']/ModifiedValue"));
        // The Home tab's panel list grows from Draw alone to Draw and Modify.
        Assert.Equal("2", Text(cui, "//ListCompareDifference[@Name='Items']/CountDifferent/ModifiedCount"));

        string oldCuix = Zip("old.cuix", "acad.cui", Cui(item), "images/a.png", "1");
        // The image entry differs and the entries come in another order, yet the result is still
        // Same!.
        Assert.Equal("Same!", Text(Run(oldCuix, Zip("other.cuix", "images/a.png", "2", "acad.cui", Cui(item))), "/CuiCompareRoot/Result"));
        // The new archive has no image entry at all; the text change is still reported from
        // acad.cui.
        XmlElement cuix = Run(oldCuix, Zip("new.cuix", "acad.cui", newText));
        Assert.Equal("Open a drawing", Text(cuix, "//DifferentValue[@Name='Text']/ModifiedValue"));
    }

    [Fact]
    public void CuiEntriesLeftOutOfTheComparison()
    {
        string snap = "<PopMenuItem ElementID='PMI_PCSnap_00082' Text='Apparent Intersection' Macro='OSNAP ' MenuGroup='ACAD'/>";
        string oldCui = Write("old.cui", Cui(snap));
        // The new side drops the 00082 snap item and adds a Lights panel, an EXPRESS tab reference
        // and a Content.Content|Sub panel reference, and none of these changes the result.
        string newCui = Write("new.cui", Cui("", "<RibbonPanelSourceReference PanelId='ID_PanelLightsMR'/>",
            "<WSRibbonTabSourceReference MenuGroup='EXPRESS' TabId='ID_TabExpress'/>").Replace(
            "<WSRibbonPanelSourceReference PanelId='ID_PanelDraw'/>",
            "<WSRibbonPanelSourceReference PanelId='ID_PanelDraw'/><WSRibbonPanelSourceReference PanelId='Content.Content|Sub'/>"));
        Assert.Equal("Same!", Text(Run(oldCui, newCui), "/CuiCompareRoot/Result"));
        // A snap item outside the listed prefixes still counts.
        XmlElement root = Run(oldCui, Write("new2.cui", Cui(snap.Replace("00082", "00042"))));
        // Base counts 1 because the 00082 item is left out, leaving New; modified counts 2, New
        // and the 00042 item.
        Assert.Equal("1 2", Text(root, "//ListCompareDifference[@Name='PopMenuItems']/CountDifferent/BaseCount") + " "
            + Text(root, "//ListCompareDifference[@Name='PopMenuItems']/CountDifferent/ModifiedCount"));
    }

    [Fact]
    public void FoldersAddedRemovedAndModifiedByKind()
    {
        Write("base/keep.txt", "same"); Write("ref/keep.txt", "same");
        Write("base/removed.txt", "gone"); Write("ref/added.txt", "new");
        Write("base/sub/plain.dat", "x"); Write("ref/sub/plain.dat", "y");
        Write("base/sub/acad.pgp", "C, *CIRCLE\n"); Write("ref/sub/acad.pgp", "C, *CIRCLE2\n");
        // This file exists only on the base side, yet the assertions below list removed.txt alone
        // among the removed files.
        Write("base/migrationdatafile.xml", "<a/>");
        XmlElement root = Run(Path.Combine(dir, "base"), Path.Combine(dir, "ref"));
        // Trimming separators takes off any leading slash the reported relative name may carry.
        Assert.Equal("added.txt", Text(root, "AddedFiles/Filename").Trim('/', '\\'));
        Assert.Equal("removed.txt", string.Join(" ", root.SelectNodes("RemovedFiles/Filename").Cast<XmlNode>().Select(n => n.InnerText.Trim('/', '\\'))));
        // plain.dat and acad.pgp differ; keep.txt has the same text on both sides and is not
        // listed.
        Assert.Equal(2, root.SelectNodes("ModifiedFiles/Filename").Count);
        // One modified entry carries the plain file result and the other carries the alias
        // comparison checked next.
        Assert.Equal("Files are different!", Text(root, "ModifiedFiles/Filename/FileCompareRoot"));
        Assert.Equal("*CIRCLE2", root.SelectSingleNode("ModifiedFiles/Filename/PGPCompareRoot/ModifiedValues/ModifiedValue[@key='C']/@Newvalue").Value);
    }

    [Fact]
    public void PgpAddedRemovedAndModifiedValues()
    {
        // The ;; comment line, the extra spaces, the trailing ; circle comment and the line
        // without a comma leave three aliases: A, C and L.
        string oldPgp = Write("old.pgp", ";; aliases\nA,   *ARC\nC,  *CIRCLE ; circle\nL, *LINE\nno value here\n");
        string newPgp = Write("new.pgp", "a, *ARC\nC, *CIRCLE2\nPL, *PLINE\n");
        XmlElement root = Run(oldPgp, newPgp);
        Assert.Equal("*PLINE", root.SelectSingleNode("AddedValues/AddedValue[@key='PL']/@value").Value);
        // Removed values are listed under an element named RemovedFiles.
        Assert.Equal("*LINE", root.SelectSingleNode("RemovedFiles/RemovedValue[@key='L']/@value").Value);
        XmlNode modified = root.SelectSingleNode("ModifiedValues/ModifiedValue");
        Assert.Equal("C *CIRCLE *CIRCLE2", modified.Attributes["key"].Value + " " + modified.Attributes["Oldvalue"].Value + " " + modified.Attributes["Newvalue"].Value);
        // Lower-case a on the new side matches A, so the three values are the added PL, the
        // removed L and the modified C.
        Assert.Equal(3, root.SelectNodes("*/*").Count);
        // Another order, no spaces and lower-case keys still compare as Same!, the root's only
        // text.
        Assert.Equal("Same!", Run(oldPgp, Write("same.pgp", "l,*LINE\nA,*ARC\nC,*CIRCLE\n")).InnerText);
    }

    [Fact]
    public void ZipArchivesComparedByFileName()
    {
        string oldZip = Zip("old.zip", "acad.pgp", "C, *CIRCLE\n", "a.txt", "same", "gone.txt", "x");
        // acad.pgp at the root and dir/acad.pgp are paired by file name; a.txt is equal and not
        // listed.
        string newZip = Zip("new.zip", "dir/acad.pgp", "C, *CIRCLE2\n", "a.txt", "same", "extra.txt", "y");
        XmlElement root = Run(oldZip, newZip);
        Assert.EndsWith("extra.txt", Text(root, "AddedFiles/Filename"));
        Assert.EndsWith("gone.txt", Text(root, "RemovedFiles/Filename"));
        Assert.Equal("*CIRCLE2", root.SelectSingleNode("ModifiedFiles/Filename/PGPCompareRoot/ModifiedValues/ModifiedValue/@Newvalue").Value);
        Assert.Equal(1, root.SelectNodes("ModifiedFiles/Filename").Count);
    }

    [Fact]
    public void AwsAndAtcFilesValueByValue()
    {
        // Values are keyed by path with 1-based positions, attributes as /@Name and element text
        // by the element's own path.
        XmlElement aws = Run(Write("old.aws", "<Workspace><Window Id='Properties' Visible='true'><Left>10</Left></Window><Window Id='Layers'/></Workspace>"),
            Write("new.aws", "<Workspace>\n <Window Id='Properties' Visible='false'><Left>20</Left></Window>\n</Workspace>"));
        Assert.Equal("Layers", aws.SelectSingleNode("RemovedFiles/RemovedValue[@key='/Workspace[1]/Window[2]/@Id']/@value").Value);
        Assert.Equal("false", aws.SelectSingleNode("ModifiedValues/ModifiedValue[@key='/Workspace[1]/Window[1]/@Visible']/@Newvalue").Value);
        Assert.Equal("20", aws.SelectSingleNode("ModifiedValues/ModifiedValue[@key='/Workspace[1]/Window[1]/Left[1]']/@Newvalue").Value);
        XmlElement atc = Run(Write("old.atc", "<Palette><Tool Name='Line'/></Palette>"), Write("new.atc", "<Palette><Tool Name='Line'/><Tool Name='Arc'/></Palette>"));
        Assert.Equal("Arc", atc.SelectSingleNode("AddedValues/AddedValue[@key='/Palette[1]/Tool[2]/@Name']/@value").Value);
        // Only the Arc attribute is new; the Line tool matches on both sides.
        Assert.Equal(1, atc.SelectNodes("*/*").Count);
        // An element with neither attributes nor content is a value of its own path.
        atc = Run(Write("old2.atc", "<ToolPalette><Tools><Tool Name='Line'/></Tools><Source/></ToolPalette>"),
            Write("new2.atc", "<ToolPalette><Tools><Tool Name='Line'/></Tools></ToolPalette>"));
        Assert.Equal("/ToolPalette[1]/Source[1]", atc.SelectSingleNode("RemovedFiles/RemovedValue/@key").Value);
        Assert.Equal(1, atc.SelectNodes("*/*").Count);
    }

    [Fact]
    public void UsageForWrongArgumentsMissingPathOrTwoKinds()
    {
        string a = Write("a.txt", "a"), pgp = Write("a.pgp", "A, *ARC");
        // One path, four arguments, a second path that does not exist, and a text file against an
        // alias file each print the usage and return 1.
        foreach (string[] args in new[] { new[] { a }, new[] { a, a, Path.Combine(dir, "o.xml"), "x" }, new[] { a, Path.Combine(dir, "missing.txt") }, new[] { a, pgp } })
        {
            string console;
            Assert.Equal(1, Main(args, out console));
            Assert.StartsWith("Args format error, the CPCompare can compare 2 zip files, 2 folders or 2 files", console);
            Assert.Contains("CPCompare c:\\temp\\baseFile.pgp c:\\temp\\refFile.pgp out.xml[optional]", console);
        }
        // The four-argument call writes no output file.
        Assert.False(File.Exists(Path.Combine(dir, "o.xml")));
    }

    [Fact]
    public void NullCollectionOrListMembersCompareAsEmpty()
    {
        // Builds a comparer for the two property objects and asks whether they compare as the
        // same.
        Func<ObjectProps, ObjectProps, bool> same =
            (b, r) => CompareObjectGenerator.GetCompareObject(b, r).Compare().IsSame();
        var items = new System.Collections.Queue(new object[] { "a" });
        Assert.False(same(new CollectionProperty(null), new CollectionProperty(items)));
        Assert.True(same(new CollectionProperty(null), new CollectionProperty(null)));
        Assert.False(same(new ListProperty(new System.Collections.ArrayList { "a" }), new ListProperty(null)));
    }
}
