/*
 * Checks the station-offset plugin in two ways. Some tests start the CAD host program under mono
 * with the plugin and a text drawing, feed commands and dialog answers on standard input, and
 * check the printed output and the exit code. Others call the plugin in this process on drawings
 * opened through the host's document manager. Each test gets a fresh temp folder that holds its
 * drawings and the plugin's settings. The host process is pointed at the same settings through
 * XDG_CONFIG_HOME, so a property written here is read there, and a file the host writes can be
 * checked here.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.AutoCAD.DatabaseServices;
using CadHost.Host;
using RenmeFen.CivilStationOffsetTools.Entities;
using RenmeFen.CivilStationOffsetTools.Licensing;
using Xunit;

[Collection("CadHost")]
public class Part001Tests : IDisposable
{
    /// <summary>
    /// Each line is one entity: a type followed by key=value fields. Only the first two label
    /// styles belong to the StationOffsetLabelStyles collection. The lists test expects every list
    /// in the reverse of the order written here, such as Basic before Cross.
    /// </summary>
    private const string Drawing =
        "LabelStyle name=\"Station and Offset\" collection=StationOffsetLabelStyles\n" +
        "LabelStyle name=Zeta collection=StationOffsetLabelStyles\n" +
        "LabelStyle name=Station collection=StationLabelStyles\n" +
        "PointStyle name=Cross\nPointStyle name=Basic\n" +
        "PointGroup name=Existing\nPointGroup name=Design\n" +
        "BlockTableRecord name=Tree\nBlockTableRecord name=Manhole\n" +
        "Alignment handle=A0 name=Centerline points=0,0;100,0;200,50\n";

    /// <summary>
    /// xUnit builds one instance per test, so each test gets a new folder name and never reads
    /// another test's drawings or stored settings.
    /// </summary>
    private readonly string dir = Path.Combine(Path.GetTempPath(), "part001-" + Guid.NewGuid().ToString("N"));

    /// <summary>
    /// The settings path must follow the same config subfolder layout that the host derives from
    /// XDG_CONFIG_HOME in RunHost. Otherwise properties set here would not reach the host, and the
    /// file check in the command test would look in the wrong place.
    /// </summary>
    public Part001Tests()
    {
        Directory.CreateDirectory(dir);
        // The host process reads its settings from the application data under XDG_CONFIG_HOME.
        CivilStationOffsetProperties.WorkingPath = Path.Combine(dir, "config", "RenmeFen", "CivilStationOffsetTools");
    }

    /// <summary>
    /// Deleting the whole tree also removes every property a test stored, so none carries over to
    /// the next test.
    /// </summary>
    public void Dispose()
    {
        Directory.Delete(dir, true);
    }

    /// <summary>
    /// Finds the plugin assembly's StringResources type by reflection and calls its static bk
    /// method with the number. This way property names and command names are compared with the
    /// strings the plugin itself uses.
    /// </summary>
    private static string Bk(int id) =>
        (string)typeof(StationOffsetPlugin).Assembly.GetType("StringResources").GetMethod("bk").Invoke(null, new object[] { id });

    /// <summary>
    /// Writes the text to a file of that name in the test folder, replacing an earlier one, and
    /// returns the full path.
    /// </summary>
    private string File(string name, string text)
    {
        string path = Path.Combine(dir, name);
        System.IO.File.WriteAllText(path, text);
        return path;
    }

    /// Runs the host program with 001 on a drawing; returns its output.
    private string RunHost(string input)
    {
        string bin = AppDomain.CurrentDomain.BaseDirectory;
        // The arguments are the host executable, then --drawing with a file written from Drawing,
        // then the plugin assembly. Each path is quoted in case the temp folder contains spaces.
        var info = new ProcessStartInfo("mono", "\"" + Path.Combine(bin, "CadHost.exe") + "\" --drawing \"" + File("host.dwg.txt", Drawing)
            + "\" \"" + Path.Combine(bin, "001_Entities.dll") + "\"")
        {
            UseShellExecute = false,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        // Points the child process's settings root into this test's folder, matching the
        // WorkingPath set in the constructor.
        info.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(dir, "config");
        using (Process host = Process.Start(info))
        {
            host.StandardInput.Write(input);
            // Closing standard input lets the host reach the end of its input after the last line
            // instead of waiting for more.
            host.StandardInput.Close();
            // Reading all output before waiting avoids a hang if the host fills the pipe. The exit
            // code must then be 0, so a refused command ends the run normally and does not count
            // as a host failure.
            string output = host.StandardOutput.ReadToEnd();
            Assert.True(host.WaitForExit(60000));
            Assert.Equal(0, host.ExitCode);
            return output;
        }
    }

    /// <summary>
    /// Reads the text drawing into a new database and opens it after closing whatever an earlier
    /// call opened, so the plugin's queries see only this drawing.
    /// </summary>
    private void OpenDrawing(string text)
    {
        var db = new Database(false, true);
        db.ReadDwgFile(File("open.dwg.txt", text), FileShare.Read, false, null);
        Application.DocumentManager.CloseAll();
        Application.DocumentManager.Open(db, "open.dwg.txt");
    }

    [Fact]
    public void Loading_InitializeWaitsForTheRibbon()
    {
        // Empty input only loads the plugin in the host; output containing "failed" means loading
        // went wrong.
        Assert.DoesNotContain("failed", RunHost(""));

        var plugin = new StationOffsetPlugin();
        plugin.Initialize();
        // The event's delegate is read from its private static field, so the check sees the
        // handlers actually attached: Initialize must have subscribed this instance's
        // ItemInitializedHandler.
        var handlers = (Delegate)typeof(Autodesk.Windows.ComponentManager)
            .GetField("ItemInitialized", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        Assert.Contains(handlers.GetInvocationList(), d => d.Target == plugin && d.Method.Name == "ItemInitializedHandler");
    }

    [Fact]
    public void Command_ShowsTheLicenceDialogThenRefuses()
    {
        // The dialog takes the line "Cancel"; the refusal ends the command without a word.
        string output = RunHost("ZALDETIAStationOffsetLabel\nCancel\nNEXT\n");
        Assert.Equal("Unknown command: NEXT", output.Trim());

        // OK stores the entered key, which is refused as well: the dialog shows again.
        output = RunHost("ZALDETIAStationOffsetLabel\nOK\nZALDETIAStationOffsetLabel\nCancel\n");
        Assert.Equal("", output.Trim());
        // The host process wrote this file into the folder shared through XDG_CONFIG_HOME, which
        // shows the OK answer was stored.
        Assert.True(System.IO.File.Exists(Path.Combine(CivilStationOffsetProperties.WorkingPath, "CivilStationOffsetTools.properties")));
    }

    [Theory]
    [InlineData(-1752774725, "KEY-1234")] // a stored key that fails goes straight to the last check
    [InlineData(-1752774771, "True")]     // the registration flag skips the server and the dialog
    public void Command_RefusesWithoutDialog(int property, string value)
    {
        // The property is set in this process before the host starts. The input carries no dialog
        // answer, so NEXT is read as the next command, which shows that no dialog appeared.
        CivilStationOffsetProperties.Properties.setProperty(Bk(property), value);
        Assert.Equal("Unknown command: NEXT", RunHost("ZALDETIAStationOffsetLabel\nNEXT\n").Trim());
    }

    [Fact]
    public void BehindLicence_ListsAreReadFromTheDrawing()
    {
        OpenDrawing(Drawing);
        var plugin = new StationOffsetPlugin();
        // Only the two styles of the StationOffsetLabelStyles collection are listed; Station, from
        // the other collection, is left out.
        Assert.Equal(new[] { "Zeta", "Station and Offset" }, plugin.GetLabelStyles().Select(s => s.LabelDescription));
        Assert.Equal(new[] { "Basic", "Cross" }, plugin.GetPointStyles().Select(s => s.CogoPointStyleValue));
        Assert.Equal(new[] { "Design", "Existing" }, plugin.GetPointGroups().Select(s => s.CogoPointGroupValue));
        Assert.Equal(new[] { "Manhole", "Tree" }, plugin.GetBlockStyles().Select(s => s.BlockStyleValue));

        // This drawing has none of the listed kinds. Three of the queries give null, but the block
        // query gives an empty list, a difference callers must handle.
        OpenDrawing("LabelStyle name=Station collection=StationLabelStyles\n");
        Assert.Null(plugin.GetLabelStyles());
        Assert.Null(plugin.GetPointStyles());
        Assert.Null(plugin.GetPointGroups());
        Assert.Empty(plugin.GetBlockStyles());
    }

    [Fact]
    public void BehindLicence_FormButtonsStoreTheChoicesAndQueueTheirCommands()
    {
        OpenDrawing(Drawing);
        // Empties the command queue, so each ReadLine below returns only what the matching button
        // click queued.
        CommandLine.Reset(new StringReader(""));
        using (var form = new LabelPlacementForm())
        {
            form.Show();
            // Searches nested controls too; Single fails if a name is missing or used twice.
            T Find<T>(string name) where T : Control => (T)form.Controls.Find(name, true).Single();
            Assert.Equal(2, Find<ComboBox>("labelStyles").Items.Count);
            Assert.Equal(2, Find<CheckedListBox>("pointStyles").Items.Count);
            Assert.Equal(2, Find<CheckedListBox>("pointGroups").Items.Count);
            Assert.Equal(2, Find<CheckedListBox>("blockStyles").Items.Count);

            Find<TextBox>("labelText").Text = "STA";
            Find<ComboBox>("placementType").SelectedItem = ZALDETIALabelPlacementType.OffsetFromPlacementObject;
            Find<NumericUpDown>("offset").Value = 2.5m;
            Find<NumericUpDown>("increment").Value = 10m;
            Find<CheckedListBox>("pointStyles").SetItemChecked(1, true);
            Find<CheckedListBox>("pointGroups").SetItemChecked(0, true);
            Find<CheckedListBox>("blockStyles").SetItemChecked(1, true);

            // The six buttons sit in the form's single flow panel and are keyed by caption.
            var buttons = form.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().ToDictionary(b => b.Text);
            foreach (var (text, command) in new[] { ("Station", -1752775565), ("Offset", -1752775247), ("Label", -1752775278),
                ("Point Styles", -1752775665), ("Point Groups", -1752775212), ("Blocks", -1752775312) })
            {
                // Clearing LabelText before each click shows that the click itself stores the
                // form's choices before it queues its command.
                StationOffsetPlugin.LabelText = null;
                buttons[text].PerformClick();
                Assert.Equal(Bk(command), CommandLine.ReadLine());
                Assert.Equal("STA", StationOffsetPlugin.LabelText);
                Assert.Equal(ZALDETIALabelPlacementType.OffsetFromPlacementObject, StationOffsetPlugin.PlacementType);
                // Offset is stored as a double while Increment stays a decimal, so the two are
                // compared as different types.
                Assert.Equal(2.5, StationOffsetPlugin.Offset);
                Assert.Equal(10m, StationOffsetPlugin.Increment);
            }
            // The lists show items in reverse drawing order. So checked index 1 of the point
            // styles is Cross, index 0 of the groups is Design, and index 1 of the blocks is Tree.
            Assert.Equal("Cross", StationOffsetPlugin.PointStyleSelection.Single().CogoPointStyleValue);
            Assert.Equal("Design", StationOffsetPlugin.PointGroupSelection.Single().CogoPointGroupValue);
            Assert.Equal("Tree", StationOffsetPlugin.BlockStyleSelection.Single().BlockStyleValue);
        }
    }

    [Fact]
    public void BehindLicence_AgreementDialogStoresDeclineAndAccept()
    {
        // The host's own answer to modal dialogs presses the button named by the next line.
        var answer = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler),
            typeof(CadHost.Host.Program).GetMethod("AnswerModalDialog", BindingFlags.Static | BindingFlags.NonPublic));
        // HasAcceptedEula is private and static, so it is called through reflection.
        Func<bool> hasAccepted = () => (bool)typeof(StationOffsetPlugin).GetMethod("HasAcceptedEula", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
        // The first dialog gets Decline and the second gets Accept. The Idle hook presses each
        // button while its modal dialog waits.
        CommandLine.Reset(new StringReader("Decline\nAccept\n"));
        System.Windows.Forms.Application.Idle += answer;
        try
        {
            Assert.False(hasAccepted());
            // The refusal is stored as False under the looked-up property, yet the next call still
            // shows the dialog and takes Accept.
            Assert.Equal("False", CivilStationOffsetProperties.Properties.getProperty(Bk(-1752775943)));
            Assert.True(hasAccepted());
            Assert.True(hasAccepted()); // stored: no dialog, which would close unanswered
        }
        finally
        {
            // Unhooking keeps dialogs in later tests from being answered out of the command queue.
            System.Windows.Forms.Application.Idle -= answer;
        }
    }
}
