/*
 * Tests the pressure-pipe plug-in in two ways: by running the host program as a child process with
 * the plug-in loaded and typing commands into it, and by calling the plug-in's own types through
 * reflection in this process. The spreadsheet readers are fed workbooks built with ClosedXML. The
 * import test first loads a text drawing through the host's Main in this process, then sets the
 * plug-in's settings, and then calls SetSurface and SetPressureParts before reading the static
 * fields those calls fill. Each test gets its own temporary folder, which Dispose deletes.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using ClosedXML.Excel;
using Xunit;

// Part 019, the pressure-pipe plug-in: through the host program, and the pieces of its import that
// run without WPF, called as the plug-in calls them.
public class Part019Tests : IDisposable
{
    /// <summary>
    /// Folder of the test assembly, where CadHost.exe and 019_Pipes.dll are expected.
    /// </summary>
    private static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
    private static readonly Assembly Plugin = typeof(Pipes.Pipes).Assembly;
    private readonly string m_dir = Path.Combine(Path.GetTempPath(), "Part019Tests_" + Guid.NewGuid().ToString("N"));

    public Part019Tests() { Directory.CreateDirectory(m_dir); }

    public void Dispose() { Directory.Delete(m_dir, true); }

    /// <summary>
    /// Looks the type up by name (throwing if it is absent) and the method at any visibility, then
    /// invokes it with a null target, so it only works for static methods that are not overloaded.
    /// </summary>
    private static object Call(string type, string method, params object[] args) =>
        Plugin.GetType(type, true).GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance)
            .Invoke(null, args);

    /// <summary>
    /// Writes all of the input and then closes stdin, so the host ends at end of input. Standard
    /// output is read to the end before waiting, so the child cannot block on a full pipe.
    /// </summary>
    private static string Host(string input)
    {
        var start = new ProcessStartInfo("mono", "\"" + Path.Combine(Bin, "CadHost.exe") + "\" \"" + Path.Combine(Bin, "019_Pipes.dll") + "\"")
        {
            UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
        };
        // Mono's path mapping, which lets backslash and differently cased paths resolve on this
        // system.
        start.EnvironmentVariables["MONO_IOMAP"] = "all";
        using (Process host = Process.Start(start))
        {
            host.StandardInput.Write(input);
            host.StandardInput.Close();
            string output = host.StandardOutput.ReadToEnd();
            host.WaitForExit();
            Assert.Equal(0, host.ExitCode);
            return output;
        }
    }

    [Fact]
    public void Host_Loads019_AndItsCommandsQueueTheHostsViewFrameAndSheetCommands()
    {
        // Each command queues a host command that this host lacks; once the trimmed empty lines
        // are dropped, the two Unknown command lines are the whole output.
        string output = Host("showFormCreateViewFrame\nshowFormCreateSheets\n");
        Assert.Equal(new[] { "Unknown command: CREATEVIEWFRAMES", "Unknown command: CREATESHEETS" },
            output.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0));
    }

    [Fact]
    public void Locator_LoadsByFullNameFromThePluginFolder()
    {
        // A new name each run, so no assembly already loaded can answer the request.
        string name = "Loc" + Guid.NewGuid().ToString("N");
        AssemblyBuilder builder = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName(name), AssemblyBuilderAccess.Save, m_dir);
        builder.DefineDynamicModule(name, name + ".dll").DefineType("T", TypeAttributes.Public).CreateType();
        builder.Save(name + ".dll");
        string folder = Path.Combine(m_dir, "plugin");
        // The locator joins folder and name with a backslash; on this system that is part of the file name.
        File.Move(Path.Combine(m_dir, name + ".dll"), folder + "\\" + name + ".dll");

        // The locator is built through its non-public constructor and pointed at the plugin
        // folder.
        object locator = Activator.CreateInstance(Plugin.GetType("Pipes.Locator", true), true);
        locator.GetType().GetMethod("InstallLocator").Invoke(locator, new object[] { folder });

        // A bare simple name is not resolved; the full display name is, and the assembly comes
        // from the backslash-joined path.
        Assert.Throws<FileNotFoundException>(() => Assembly.Load(name));
        Assembly loaded = Assembly.Load(name + ", Version=0.0.0.0, Culture=neutral, PublicKeyToken=null");
        Assert.Equal(folder + "\\" + name + ".dll", loaded.Location);
    }

    /// <summary>
    /// Writes rows to sheet Hoja1 with 1-based cells, storing every value as text; null entries are
    /// skipped and leave the cell empty. The file gets a random name under the test folder.
    /// </summary>
    private string Sheet(params string[][] rows)
    {
        string path = Path.Combine(m_dir, Guid.NewGuid().ToString("N") + ".xlsx");
        using (var workbook = new XLWorkbook())
        {
            IXLWorksheet sheet = workbook.AddWorksheet("Hoja1");
            for (int r = 0; r < rows.Length; r++)
                for (int c = 0; c < rows[r].Length; c++)
                    if (rows[r][c] != null)
                        sheet.Cell(r + 1, c + 1).SetValue(rows[r][c]);
            workbook.SaveAs(path);
        }
        return path;
    }

    /// <summary>
    /// Builds ExcelData through its non-public constructor and calls the named instance method with
    /// the workbook path.
    /// </summary>
    private static object Read(string method, string path)
    {
        Type excel = Plugin.GetType("Pipes.ExcelData", true);
        return excel.GetMethod(method).Invoke(Activator.CreateInstance(excel, true), new object[] { path });
    }

    [Fact]
    public void PipesSheet_SkipsTheHeader_ReadsCommaDecimals_AndPkEndFromColumn8()
    {
        // The header row is skipped. "1.234,5" reads as 1234.5 (dot for thousands, comma for
        // decimals), and PkEnd comes from column 8 ("2.000" gives 2000), so the 9s in columns 4 to
        // 7 are ignored. R2, which has only a name, reads as zeros.
        string path = Sheet(
            new[] { "Ramal", "Diametro", "PK inicio", "", "", "", "", "PK fin" },
            new[] { "R1", "110", "1.234,5", "9", "9", "9", "9", "2.000" },
            new[] { "R2" });
        var rows = ((IEnumerable)Read("getPipesData", path)).Cast<Pipes.MyClass.ExcelDataPipes>().ToList();
        Assert.Equal(2, rows.Count);
        Assert.Equal(("R1", 110.0, 1234.5, 2000.0), (rows[0].Alig, rows[0].Diameter, rows[0].PkStart, rows[0].PkEnd));
        Assert.Equal(("R2", 0.0, 0.0, 0.0), (rows[1].Alig, rows[1].Diameter, rows[1].PkStart, rows[1].PkEnd));

        // Text that is not a number in the diameter column makes the read throw.
        Assert.ThrowsAny<Exception>(() => Read("getPipesData", Sheet(new[] { "h" }, new[] { "R1", "ciento diez" })));

        // Cells that hold numbers are read as numbers, whatever the culture's decimal separator.
        using (var workbook = new XLWorkbook())
        {
            IXLWorksheet sheet = workbook.AddWorksheet("Hoja1");
            sheet.Cell(1, 1).SetValue("Ramal");
            sheet.Cell(2, 1).SetValue("R1");
            sheet.Cell(2, 2).SetValue(1.5);
            sheet.Cell(2, 3).SetValue(1234.5);
            sheet.Cell(2, 8).SetValue(2000.25);
            workbook.SaveAs(path);
        }
        // The invariant culture would misread comma text, so this proves that numeric cells skip
        // text parsing. The culture is restored in finally because it belongs to the thread.
        CultureInfo culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        try
        {
            var numbers = ((IEnumerable)Read("getPipesData", path)).Cast<Pipes.MyClass.ExcelDataPipes>().Single();
            Assert.Equal((1.5, 1234.5, 2000.25), (numbers.Diameter, numbers.PkStart, numbers.PkEnd));
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void AccessoriesSheet_ReadsItsFixedColumns()
    {
        // Fixed columns: index 4 is pk ("12,5" gives 12.5), 5 is type, 7/8/9 are the materials,
        // 18/19/20 are the diameters and 27 is ramal. Unset index 8 stays null and unset index 19
        // becomes 0.
        var row = new string[28];
        row[4] = "12,5"; row[5] = "Valvula"; row[7] = "PVC"; row[9] = "FD"; row[18] = "110"; row[20] = "90"; row[27] = "R1";
        var read = ((IEnumerable)Read("getAccessoriesData", Sheet(new[] { "cabecera" }, row))).Cast<Pipes.MyClass.ExcelDataAccessories>().Single();
        Assert.Equal(("R1", 12.5, "Valvula", "PVC", null, "FD"), (read.ramal, read.pk, read.type, read.material1, read.material2, read.material3));
        Assert.Equal((110.0, 0.0, 90.0), (read.diameter1, read.diameter2, read.diameter3));
    }

    [Fact]
    public void Import_FindsSurfacePartsListPipeSizesAndTheRoutePolyline_AsSetInTheSettings()
    {
        // A text drawing with one object per line: layer R1, surface EG, two parts lists that both
        // hold a 110 pipe, a line and three polylines.
        string drawing = Path.Combine(m_dir, "d.dwg");
        File.WriteAllLines(drawing, new[]
        {
            "LayerTableRecord Name=R1",
            "TinSurface Name=EG Points=0,0,100;100,0,110;0,100,105",
            "PressurePartList Name=Other Sizes=Pipe:110",
            "PressurePartList Name=PVC Sizes=Pipe:110;Pipe:160;Elbow:160",
            "Line handle=30 Layer=R1 StartPoint=0,0,0 EndPoint=1,1,0",
            "Polyline handle=31 Layer=0 Points=0,0;50,0",
            "Polyline handle=32 Layer=R1 Points=0,0;50,0;50,50",
            "Polyline handle=33 Layer=R1 Points=9,9;8,8",
        });
        // With empty input, Main runs no commands after loading the drawing, and the calls below
        // then work on that drawing.
        TextReader stdin = Console.In;
        Console.SetIn(new StringReader(""));
        try
        {
            CadHost.Host.Program.Main(new[] { "--drawing", drawing });
        }
        finally
        {
            Console.SetIn(stdin);
        }
        // The settings choose the surface and the parts list by name, so they must be set before
        // the Set calls read them.
        var settings = (ApplicationSettingsBase)Plugin.GetType("Pipes.Properties.Settings", true).GetProperty("Default").GetValue(null);
        settings["surfaceRef"] = "EG";
        settings["catalog"] = "PVC";

        Call("Pipes.Civil", "SetSurface");
        Call("Pipes.Civil", "SetPressureParts");
        var surface = (ObjectId)Plugin.GetType("Pipes.Civil").GetField("surfaceReference").GetValue(null);
        Assert.Equal("EG", ((Autodesk.Civil.DatabaseServices.Entity)surface.GetObject(OpenMode.ForRead)).Name);
        var list = (ObjectId)Plugin.GetType("Pipes.Civil").GetField("pressurePartList").GetValue(null);
        Assert.Equal("PVC", ((PressurePartList)list.GetObject(OpenMode.ForRead)).Name);

        // Sizes match the drawing's outside diameter exactly: 160 finds one, and 0.16 gives null.
        var size = (PressurePartSize)Call("Pipes.Civil", "findPipeByDiameter", 160.0);
        Assert.Equal(160.0, size.GetProperty(Autodesk.Civil.PressurePartContextType.OutsideDiameter));
        Assert.Null(Call("Pipes.Civil", "findPipeByDiameter", 0.16));

        var polylines = (System.Collections.Generic.List<Autodesk.AutoCAD.DatabaseServices.Entity>)Call("Pipes.Civil", "GetPolylinesOnLayer", "r1");
        Assert.Equal(0x32L, polylines.Single().Handle.Value);
        // A layer that doesn't exist gives null, not an empty list.
        Assert.Null(Call("Pipes.Civil", "GetPolylinesOnLayer", "R9"));
    }
}
