/*
 * Each test opens a fresh copy of a two-point drawing as a document. It then drives the editor's
 * grid subclasses through simulated key presses and screen captures, and the static Utilities
 * helpers through angle, bearing, distance and point strings and through answers queued on the
 * document's command line. Several tests change drawing settings on the active civil document
 * partway through. The cases before each change run under the default units and formats, and those
 * after it run under the new ones.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AeccCoGoEditor;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Xunit;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

// Part 003: the editor's grids and settings, and Utilities on a drawing opened in the CAD host stand-in.
[Collection("CadHost")]
public class Part003Tests : IDisposable
{
    /// <summary>
    /// Point 1 sits at the origin with no name. Point 2, named Stake, sits at 30,40,7. In plan the
    /// two are 50 apart, a 30-40-50 triangle that the point tests rely on.
    /// </summary>
    private const string Drawing =
        "CogoPoint handle=A1 PointNumber=1 Location=0,0,0\n" +
        "CogoPoint handle=A2 PointNumber=2 PointName=Stake Location=30,40,7\n";

    private readonly string dir = Path.Combine(Path.GetTempPath(), "part003-" + Guid.NewGuid().ToString("N"));
    private readonly Document doc;

    /// <summary>
    /// Opening the drawing here makes the two points available in every test; the command-line
    /// tests queue their answers on this document.
    /// </summary>
    public Part003Tests()
    {
        Directory.CreateDirectory(dir);
        string path = Path.Combine(dir, "cogo.dwg.txt");
        File.WriteAllText(path, Drawing);
        doc = Application.DocumentManager.Open(path, false);
    }

    public void Dispose() => Directory.Delete(dir, true);

    /// <summary>
    /// Converts degrees to radians: 60 gives π/3.
    /// </summary>
    private static double Deg(double degrees) => degrees * Math.PI / 180;

    /// <summary>
    /// The value starts at NaN, so a parse that reports success without setting it fails the
    /// comparison. The input text is the assertion message, which names the failing case.
    /// </summary>
    private static double Angle(string text)
    {
        double value = double.NaN;
        Assert.True(Utilities.GetAngleFromString(text, ref value), text);
        return value;
    }

    private static double Distance(string text)
    {
        double value = double.NaN;
        Assert.True(Utilities.GetDistance(text, ref value), text);
        return value;
    }

    /// A key press as the message loop delivers it: as a dialog key, else to the window procedure.
    private static void Press(Control control, Keys key)
    {
        // 0x100 is the Win32 key-down message. PreProcessMessage lets the control handle Enter as
        // a dialog key; only if it declines is the protected WndProc called, through reflection.
        Message message = Message.Create(control.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
        if (!control.PreProcessMessage(ref message))
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { message });
    }

    private static T Grid<T>(Form form) where T : DataGridView, new()
    {
        // Without the new-row line the grid is exactly 2 by 2, so Enter in the last column has a
        // real next row to wrap to.
        var grid = new T { AllowUserToAddRows = false, Dock = DockStyle.Fill };
        grid.Columns.Add("N", "Northing");
        grid.Columns.Add("E", "Easting");
        grid.Rows.Add("1", "2");
        grid.Rows.Add("3", "4");
        form.Controls.Add(grid);
        return grid;
    }

    [Fact]
    public void EnterMovesToTheNextCell()
    {
        using (var form = new Form())
        {
            EnterAsTabDataGrid grid = Grid<EnterAsTabDataGrid>(form);
            form.Show();
            grid.CurrentCell = grid[0, 0];
            Press(grid, Keys.Enter);
            // CurrentCellAddress is (column, row). Enter moves right from (0,0) to (1,0), then
            // from the last column wraps to the first cell of the next row, (0,1).
            Assert.Equal(new Point(1, 0), grid.CurrentCellAddress);
            Press(grid, Keys.Enter);
            Assert.Equal(new Point(0, 1), grid.CurrentCellAddress);
        }
    }

    [Fact]
    public void RowsAreNumberedInTheRowHeader()
    {
        using (var form = new Form())
        {
            NumberedDataGrid numbered = Grid<NumberedDataGrid>(form);
            EnterAsTabDataGrid plain = Grid<EnterAsTabDataGrid>(form);
            form.Show();
            // Counts the dark pixels, those with brightness under 0.4, in the header of the second
            // row, from 15 pixels in to the header's right edge.
            int Ink(DataGridView grid)
            {
                int dark = 0;
                using (var picture = new Bitmap(grid.Width, grid.Height))
                {
                    grid.DrawToBitmap(picture, new Rectangle(Point.Empty, grid.Size));
                    Rectangle header = grid.GetRowDisplayRectangle(1, true);
                    for (int x = header.Left + 15; x < grid.RowHeadersWidth; x++)
                        for (int y = header.Top; y < header.Bottom; y++)
                            dark += picture.GetPixel(x, y).GetBrightness() < 0.4 ? 1 : 0;
                }
                return dark;
            }
            // The numbered grid must draw more than 5 dark pixels more than the plain grid in that
            // area.
            Assert.True(Ink(numbered) > Ink(plain) + 5);
        }
    }

    [Fact]
    public void AnglesAndBearingsAreRead()
    {
        // Bearings come back as angles counterclockwise from east: N 30 E is 60°, N 30 W is 120°,
        // S 30 W is 240° and S 30 E is 300°. The quadrant form 2..30 gives the same 300°.
        Assert.Equal(Deg(60), Angle("n 30 e"), 9);
        Assert.Equal(Deg(300), Angle("S 30 E"), 9);
        Assert.Equal(Deg(240), Angle("S 30 W"), 9);
        Assert.Equal(Deg(120), Angle("N 30 W"), 9);
        Assert.Equal(Deg(300), Angle("2..30"), 9);
        Assert.Equal(Math.PI, Angle("W"), 9);
        // A plain number is read as degrees, with minutes and seconds after the point: 45.3015 is
        // 45°30'15".
        Assert.Equal(Deg(45 + 30 / 60.0 + 15 / 3600.0), Angle("45.3015"), 9);
        Assert.Equal(Deg(45 + 30 / 60.0 + 15 / 3600.0), Angle("45°30'15\""), 9);
        // A right turn gives a negative angle and a left turn a positive one.
        Assert.Equal(Deg(-10), Angle("R 10"), 9);
        Assert.Equal(Deg(10), Angle("L10"), 9);
        // 45.30 is 45.2999… as a double: its minutes must still be 30.
        Assert.Equal(Deg(45.5), Angle("45.30"), 9);
        Assert.Equal(Deg(-10.5), Angle("R 10.30"), 9);
        Assert.Equal(Deg(-10.5), Angle("R 10°30'"), 9);
        Assert.Equal(Deg(-10.5), Angle("R 10 30"), 9);
        double value = 0;
        Assert.False(Utilities.GetAngleFromString("U 10", ref value));
        Assert.False(Utilities.GetAngleFromString("", ref value));
        // Angles in grads.
        CivilApplication.ActiveDocument.Settings.DrawingSettings.AmbientSettings.Angle.Unit.Value = AngleUnitType.Grad;
        Assert.Equal(Math.PI / 2, Angle("100"), 9);
    }

    [Fact]
    public void AnglesAndBearingsAreFormatted()
    {
        CivilDocument civil = CivilApplication.ActiveDocument;
        // Precision 4 gives zero-padded degrees, minutes and seconds. An angle 85° from east is 5°
        // east of north, so its bearing is N 05°00'00" E.
        Assert.Equal("45°05'03\"", Utilities.RadianAngleToDegreeString(Deg(45 + 5 / 60.0 + 3 / 3600.0), 4));
        Assert.Equal("N 05°00'00\" E", Utilities.AngleToBearing(Deg(85), 4));
        Assert.Equal("N45°30'15.00\"E", Utilities.GetOutputDirectionOrAngle("n 45.3015 e", civil));
        Assert.Equal("S10°00'00.00\"W", Utilities.GetOutputDirectionOrAngle("S 10", civil));
        Assert.Equal("45°30'15.00\"", Utilities.OutFormatDirectionOrAngle("45 30 15", civil, false));
        Assert.Equal("45°30'15.50\"", Utilities.OutFormatDirectionOrAngle("45 30 15.5", civil, false));
        Assert.Equal("1..16°52'47.36\"", Utilities.GetOutputDirectionOrAngle("1..16.524736", civil));
        string a = "2..1.23456";
        // Rounds the part after the 2.. prefix to two decimals, in place: 1.23456 becomes 1.23.
        Assert.True(Utilities.GetPrecisionedGradsOrRadians(ref a, 2));
        Assert.Equal("2..1.23", a);
        civil.Settings.DrawingSettings.AmbientSettings.Angle.Format.Value = AngleFormatType.DecimalDegreesMinutesSeconds;
        // In this format the input is read as degrees, minutes and seconds too. 370.3 is 370°30',
        // which less a full turn is 10°30'. In 45 89 75.25, the 75.25 seconds carry as 1'15.25"
        // and the resulting 90 minutes as 1°30', giving 46°30'15.25", written as 46.301525.
        Assert.Equal("10.300000", Utilities.OutFormatDirectionOrAngle("370.3", civil, false));
        Assert.Equal("46.301525", Utilities.OutFormatDirectionOrAngle("45 89 75.25", civil, false));
    }

    [Fact]
    public void DistancesAreRead()
    {
        Assert.Equal(12.5, Distance("12.5"));
        // 10 m in international feet is 10 / 0.3048 = 32.8084. Two chains of 66 feet make 132, and
        // a bracketed expression is evaluated.
        Assert.Equal(32.8084, Distance("10M"));
        Assert.Equal(132, Distance("2 chains"));
        Assert.Equal(50, Distance("(100/2)"));
        // With the US survey foot, 10 m is 10 × 3937 / 1200 = 32.8083 feet. Once the distance unit
        // is meters, 10' gives 3.048.
        CivilApplication.ActiveDocument.Settings.DrawingSettings.UnitZoneSettings.ImperialToMetricConversion =
            ImperialToMetricConversionType.UsSurveyFoot;
        Assert.Equal(32.8083, Distance("10m"));
        CivilApplication.ActiveDocument.Settings.DrawingSettings.AmbientSettings.Distance.Unit.Value = LinearUnitType.Meter;
        Assert.Equal(3.048, Distance("10'"));
        double value = 0;
        Assert.False(Utilities.GetDistance("ten", ref value));
    }

    [Fact]
    public void PointsAreLookedUpByNumberAndName()
    {
        var point = new Point3d();
        // Names match regardless of case, and point numbers are looked up as well; point 2 keeps
        // its elevation of 7.
        Assert.True(Utilities.GetCogoPoint("stake", ref point));
        Assert.Equal(new Point3d(30, 40, 7), point);
        Assert.True(Utilities.GetCogoPoint("1", ref point));
        Assert.Equal(Point3d.Origin, point);
        // Point to point, in plan, and with an offset added.
        Assert.Equal(55, Distance("1TO2+5"));
        Assert.Equal(Math.Atan2(40, 30), Angle("1 to 2"), 9);
    }

    [Fact]
    public void PointsArePickedOnTheCommandLine()
    {
        string name = null;
        // Each queued answer is read by the next prompt. The handle A2 picks point 2, which is
        // reported by its name. A1 picks point 1, which has no name, so SnapToPoint gives its
        // number instead.
        doc.SendStringToExecute("A2\n", true, false, false);
        Assert.True(Utilities.PointSnap("Select a point", ref name));
        Assert.Equal("Stake", name);
        doc.SendStringToExecute("A1\n", true, false, false);
        Assert.Equal("1", new Utilities().SnapToPoint());
        // An empty answer cancels.
        doc.SendStringToExecute("\n", true, false, false);
        Assert.False(Utilities.PointSnap("Select a point", ref name));
        // A direction, a distance and a location given at the prompts.
        doc.SendStringToExecute("60\n12.5\n3,4\n", true, false, false);
        Assert.Equal("N 30°00'00\" E", Utilities.GetAngleFromPoints(4));
        Assert.Equal("12.50", Utilities.GetDistanceFromPoints("0.00"));
        var point = new Point3d();
        Assert.True(Utilities.PickPoint(ref point));
        Assert.Equal(new Point3d(3, 4, 0), point);
    }

    [Fact]
    public void LayersAndEntitiesAreAdded()
    {
        ObjectId layer = Utilities.SetLayer("Traverse");
        Assert.Equal("Traverse", ((LayerTableRecord)layer.GetObject(OpenMode.ForRead)).Name);
        // A name in different case returns the same layer, so layer names are matched without
        // regard to case.
        Assert.Equal(layer, Utilities.SetLayer("traverse"));
        var line = new Line(new Point3d(0, 0, 0), new Point3d(30, 40, 0));
        // CommitEnt puts the line in the drawing's current space and leaves it unerased.
        Utilities.CommitEnt(line);
        Assert.Equal(doc.Database.CurrentSpaceId, line.OwnerId);
        Assert.False(line.IsErased);
    }
}

