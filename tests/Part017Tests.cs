using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.WebServices.Clients;
using Autodesk.AutoCAD.WebServices.Clients.Neon;
using Autodesk.AutoCAD.WebServices.Clients.Nitrogen;
using Autodesk.AutoCAD.WebServices.Clients.RaaS;
using Autodesk.AutoCAD.WebServices.CloudRender;
using Autodesk.AutoCAD.WebServices.CloudRender.Data;
using RenderServices;
using Xunit;

// Commands that the tests load into the host program beside 017.
public static class Part017HostCommands
{
    // Adds a 3D solid to model space: the drawing then has changes to save.
    [CommandMethod("Part017AddSolid")]
    public static void AddSolid()
    {
        Database db = Application.DocumentManager.MdiActiveDocument.Database;
        using (Transaction tr = db.TransactionManager.StartTransaction())
        {
            var blocks = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
            ((BlockTableRecord)tr.GetObject(blocks[BlockTableRecord.ModelSpace], OpenMode.ForWrite)).AppendEntity(new Solid3d());
            tr.Commit();
        }
    }

    // Prints the text of each message box from here on, before the host answers it (the platform's
    // message box keeps its text in a field of its own).
    [CommandMethod("Part017PrintMessageBoxes")]
    public static void PrintMessageBoxes()
    {
        System.Windows.Forms.Application.AddMessageFilter(new MessageBoxPrinter());
    }

    private class MessageBoxPrinter : System.Windows.Forms.IMessageFilter
    {
        private readonly HashSet<System.Windows.Forms.Form> printed = new HashSet<System.Windows.Forms.Form>();

        public bool PreFilterMessage(ref System.Windows.Forms.Message m)
        {
            foreach (System.Windows.Forms.Form box in System.Windows.Forms.Application.OpenForms)
                if (box.Modal && printed.Add(box))
                    Console.WriteLine("Message box: " + box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(box));
            return false;
        }
    }

    // Starts a render job of every view with the settings dialog's defaults, as RenderOnline does
    // once its dialogs close, and prints each status the job takes.
    [CommandMethod("Part017RenderJob")]
    public static void RenderJob()
    {
        Document doc = Application.DocumentManager.MdiActiveDocument;
        if (!WSUtils.Login())
            return;
        var views = new List<string>();
        if (doc.HasViewport(RenderSetting.ActiveViewName))
            views.Add(RenderSetting.ActiveViewName);
        views.AddRange(doc.GetViewNames());
        var job = new RenderJob(doc.Name, new RenderSettingEditor(views, RenderSettingCacheManager.GetCachedSettings(doc)).Setting);
        job.PropertyChanged += (s, e) =>
        {
            if (e.PropertyName == "Status")
                Console.WriteLine("Render job " + job.Status + (job.StatusBeforeFailure == null ? "" : " after " + job.StatusBeforeFailure));
        };
        RenderJobManager.Current.StartRenderJob(doc, job);
    }
}

// Runs the host program in this process too (writing to the console, reading its input): alone.
[CollectionDefinition("Part017", DisableParallelization = true)]
public class Part017Collection { }

[Collection("Part017")]
public class Part017Tests : IDisposable
{
    private static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
    private readonly string temp = Path.Combine(Path.GetTempPath(), "Part017Tests" + Guid.NewGuid().ToString("N"));
    private readonly RenderServer server;
    private readonly string registry;

    // The converter runs from the folder the host program runs from, as a program: executable.
    static Part017Tests()
    {
        Process.Start("chmod", "+x \"" + Path.Combine(Bin, "Dwg2Spd.exe") + "\"").WaitForExit();
    }

    public Part017Tests()
    {
        Directory.CreateDirectory(temp);
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        server = new RenderServer(port, Path.Combine(temp, "data"));
        server.Start();
        registry = Path.Combine(temp, "CadHost.reg");
        File.WriteAllLines(registry, new[]
        {
            @"[HKEY_LOCAL_MACHINE\Software\CadHost\R1.0\CADHOST-0001\Applications\AcCloudRender]",
            "\"RAASPRODURL\"=\"" + server.RenderUrl + "\"",
            "\"NITROGENPRODURL\"=\"" + server.StorageUrl + "\"",
            "\"NEONPRODURL\"=\"" + server.GalleryUrl + "\"",
        });
    }

    public void Dispose()
    {
        server.Dispose();
        Directory.Delete(temp, true);
    }

    // A drawing file in the temporary folder; its path has a backslash before the file name, as
    // the plug-in takes the name after the last backslash.
    private string Drawing(string name, params string[] objects)
    {
        File.WriteAllLines(Path.Combine(temp, name), objects);
        return temp + "\\" + name;
    }

    // Runs the host program with 017 and these tests' commands in a child process (MONO_IOMAP=all
    // for the plug-in's backslash paths), typing the input; with until, input stays open until a
    // line holding it is printed. Returns what the host printed.
    private string Host(string drawing, string input, string cwd = null, string until = null, string registryFile = null)
    {
        var start = new ProcessStartInfo("mono", string.Format("\"{0}\" {1}\"{2}\" \"{3}\"", Path.Combine(Bin, "CadHost.exe"),
            drawing == null ? "" : "--drawing \"" + drawing + "\" ", Path.Combine(Bin, "AcCloudRender.dll"), typeof(Part017Tests).Assembly.Location))
        {
            WorkingDirectory = cwd ?? Bin,
            UseShellExecute = false,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        start.EnvironmentVariables["MONO_IOMAP"] = "all";
        start.EnvironmentVariables["CADHOST_REGISTRY"] = registryFile ?? registry;
        start.EnvironmentVariables["TMPDIR"] = temp;
        var output = new StringBuilder();
        var seen = new ManualResetEventSlim(until == null);
        DataReceivedEventHandler read = (s, e) =>
        {
            if (e.Data == null)
                return;
            lock (output)
                output.AppendLine(e.Data);
            if (until != null && e.Data.Contains(until))
                seen.Set();
        };
        using (Process host = Process.Start(start))
        {
            host.OutputDataReceived += read;
            host.ErrorDataReceived += read;
            host.BeginOutputReadLine();
            host.BeginErrorReadLine();
            host.StandardInput.Write(input);
            host.StandardInput.Flush();
            for (int i = 0; i < 900 && !seen.IsSet && !host.HasExited; i++)
                seen.Wait(100);
            host.StandardInput.Close();
            Assert.True(host.WaitForExit(60000));
            host.WaitForExit();
        }
        lock (output)
            return output.ToString();
    }

    // Runs the host program in this process with 017 loaded and signs in as bob (RenderOnline on an
    // empty drawing: the sign-in, then the no-3D-object dialog, closed by an empty line).
    private static string LoadAndSignIn(string registryFile)
    {
        TextReader stdin = Console.In;
        TextWriter stdout = Console.Out;
        var output = new StringWriter();
        Environment.SetEnvironmentVariable("CADHOST_REGISTRY", registryFile);
        try
        {
            Console.SetIn(new StringReader("RenderOnline\nbob\n\n"));
            Console.SetOut(output);
            Assert.Equal(0, CadHost.Host.Program.Main(new[] { Path.Combine(Bin, "AcCloudRender.dll") }));
        }
        finally
        {
            Console.SetIn(stdin);
            Console.SetOut(stdout);
            Environment.SetEnvironmentVariable("CADHOST_REGISTRY", null);
        }
        return output.ToString();
    }

    [Fact]
    public void Loading017TakesTheServiceAddressesFromTheRegistry()
    {
        // Initialize also hooks the render jobs to the balloons and the sign-in button.
        Assert.DoesNotContain("failed", LoadAndSignIn(registry));
        Assert.Equal(server.RenderUrl, RaaSClient.ServiceUrl);
        Assert.Equal(server.StorageUrl, NitrogenClient.ServiceUrl);
        Assert.Equal(server.GalleryUrl, NeonClient.WebSiteUrl);

        // No registry value: all three fall back to the placeholder hosts together.
        File.WriteAllLines(registry, File.ReadAllLines(registry).Where(l => !l.Contains("NEONPRODURL")));
        LoadAndSignIn(registry);
        Assert.Equal("http://render-service.example", RaaSClient.ServiceUrl);
        Assert.Equal("https://storage-api.example/storage", NitrogenClient.ServiceUrl);
        Assert.Equal("http://render-site.example", NeonClient.WebSiteUrl);
    }

    [Fact]
    public void TheClientsWorkAgainstTheServices()
    {
        LoadAndSignIn(registry);
        NitrogenFolder folder = NitrogenClient.CreateFolder("spd", NitrogenClient.RootFolderId);
        Assert.Equal(new[] { "spd" }, NitrogenClient.ListChildFolders(NitrogenClient.RootFolderId).Select(f => f.Name));
        string scene = Path.Combine(temp, "a.spd");
        File.WriteAllText(scene, "SPD scene");
        NitrogenFile file = NitrogenClient.UploadFile(scene, null, folder.Id);
        Assert.Equal("a.spd", file.Name);
        Assert.Equal(9, file.FileSize);
        Assert.Equal(server.StorageUrl + "/files/v1/user/@me/service/@default/folder/" + folder.Id + "/file/" + file.Id,
            NitrogenClient.GetFileUrl(file.Id, folder.Id));

        NeonClient.SetEmailNotification("bob", false);
        Assert.False(server.EmailNotifications["bob"]);

        var rendering = new RaaSRendering { Name = "a-Top", ResultFileName = "a-Top.jpeg", RenderCameraName = "Top", WorkerType = RaaSWorkerType.Acad,
            Storage = new RaaSStorage { StorageType = RaaSStorageType.Nitrogen, Paths = new RaaSStoragePaths { StorageFolderUrl = "" } } };
        RaaSRendering[] started = RaaSClient.StartRender(new RaaSJob
        {
            UserInfo = new RaaSUserInfo { UserId = "bob", UserType = RaaSUserType.Acad },
            Scenes = new[] { new RaaSScene { Name = "a", FileUri = NitrogenClient.GetFileUrl(file.Id, folder.Id), Renderings = new[] { rendering } } }
        });
        Assert.Equal(RaaSStatus.Queued, started.Single().Status);
        RaaSRendering[] queried = RaaSClient.QueryStatus(started);
        Assert.Equal(started[0].Id, queried.Single().Id);
        Assert.Equal(RaaSStatus.Complete, queried[0].Status);
        Assert.Equal(new[] { "a-Top.jpeg", "a.spd" }, NitrogenClient.ListChildFiles(folder.Id).Select(f => f.Name).OrderBy(n => n, StringComparer.Ordinal));
    }

    [Fact]
    public void TheClientsReportServiceErrors()
    {
        LoadAndSignIn(registry);
        // A status query for ids the service doesn't hold: 204, which the client throws with.
        var error = Assert.Throws<HttpWebRequestException>(() => RaaSClient.QueryStatus(new[] { Guid.NewGuid().ToString() }));
        Assert.Equal(HttpStatusCode.NoContent, error.Response.StatusCode);
        Assert.Throws<ArgumentException>(() => RaaSClient.QueryStatus(new[] { new RaaSRendering() }));
        // A render job whose scene isn't in storage: the service answers failure, the client null.
        Assert.Null(RaaSClient.StartRender(new RaaSJob { Scenes = new[] { new RaaSScene { FileUri = server.StorageUrl + "/files/v1/user/@me/service/@default/folder/x/file/y" } } }));
        Assert.Throws<ArgumentException>(() => NitrogenClient.CreateFolder("", NitrogenClient.RootFolderId));
    }

    [Fact]
    public void ARenderJobRunsFromTheConvertedSceneToCompleted()
    {
        string drawing = Drawing("house.dwg", "Solid3d", "ViewportTableRecord Name=*Active", "ViewTableRecord Name=Front");
        string output = Host(drawing, "Part017RenderJob\nbob\n\n", until: "Render job Completed");

        Assert.Equal(new[] { "Converting", "Uploading", "Rendering", "Completed" },
            output.Split('\n').Where(l => l.StartsWith("Render job ")).Select(l => l.Substring(11).Trim()));
        Assert.True(server.EmailNotifications["bob"]);
        // In storage: the scene the converter wrote from the packed drawing, and one image a view.
        var stored = Directory.GetFiles(Path.Combine(temp, "data")).Select(File.ReadAllBytes).ToList();
        Assert.Equal(3, stored.Count);
        Assert.Single(stored, f => Encoding.UTF8.GetString(f).StartsWith("SPD scene of house.dwg\nobjects 3\nSolid3d"));
        Assert.Equal(2, stored.Count(f => f[0] == 0xFF && f[1] == 0xD8));
        Assert.Empty(Directory.GetDirectories(temp, "etransmit*"));
    }

    [Fact]
    public void ARenderJobFailsWhenTheConversionFails()
    {
        string drawing = Drawing("house.dwg", "Solid3d", "ViewTableRecord Name=Front");
        // The converter isn't in the folder the host runs from.
        Assert.Contains("Render job Failed after Converting", Host(drawing, "Part017RenderJob\nbob\n\n", temp, "Render job Failed"));
        // Nor is there a saved drawing to pack: -ETRANSMIT fails.
        Assert.Contains("Render job Failed after Converting", Host(null, "Part017RenderJob\nbob\n\n", until: "Render job Failed"));
        Assert.Empty(Directory.GetFiles(Path.Combine(temp, "data")));
    }

    [Fact]
    public void RenderOnlineSignsInChecksTheDrawingAndSavesIt()
    {
        // Sign-in cancelled: nothing else happens.
        Assert.DoesNotContain("[", Host(Drawing("flat.dwg", "Line EndPoint=1,0,0"), "RenderOnline\n\n"));
        Assert.Contains("[Rendering Error] Cannot render the model The drawing contains no 3D objects visible in model views.",
            Host(Drawing("flat.dwg", "Line EndPoint=1,0,0"), "RenderOnline\nbob\n\n"));
        Assert.Contains("[Rendering Error] Cannot render the model The drawing contains no model or layout views.",
            Host(Drawing("noview.dwg", "Solid3d"), "RenderOnline\nbob\n\n"));

        // A 3D drawing with a view and changes: the question to save, then QSAVE writes the file.
        string house = Drawing("house.dwg", "Solid3d", "ViewTableRecord Name=Front");
        Assert.Contains("Message box: Do you want to save the changes you made to " + house + "?",
            Host(house, "Part017PrintMessageBoxes\nPart017AddSolid\nRenderOnline\nbob\nCancel\n"));
        Assert.Single(File.ReadAllLines(Path.Combine(temp, "house.dwg")), l => l.StartsWith("Solid3d"));
        Host(house, "Part017AddSolid\nRenderOnline\nbob\nOK\n");
        Assert.Equal(2, File.ReadAllLines(Path.Combine(temp, "house.dwg")).Count(l => l.StartsWith("Solid3d")));
    }

    [Fact]
    public void ShowRenderGalleryOpensTheGalleryOfTheSignedInUser()
    {
        // Stand-in browsers where the host's process launcher looks for a program named by the
        // address: each notes the address it was started for.
        var opened = Path.Combine(temp, "opened.txt");
        foreach (string page in new[] { "mygallery.aspx", "index.aspx?uid=bob" })
        {
            string browser = Path.Combine(temp, (server.GalleryUrl + "/" + page).Replace("//", "/"));
            Directory.CreateDirectory(Path.GetDirectoryName(browser));
            File.WriteAllText(browser, "#!/bin/sh\necho " + page + " >> '" + opened + "'\n");
            Process.Start("chmod", "+x '" + browser + "'").WaitForExit();
        }
        Host(null, "ShowRenderGallery\nRenderOnline\nbob\n\nShowRenderGallery\n", temp);
        for (int i = 0; i < 50 && (!File.Exists(opened) || File.ReadAllLines(opened).Length < 2); i++)
            Thread.Sleep(100);
        Assert.Equal(new[] { "mygallery.aspx", "index.aspx?uid=bob" }, File.ReadAllLines(opened));
    }
}
