/*
 * Checks a point-cloud host program and BelretecLeicaReader against small PTS and PTX scans
 * written into a temporary folder for each test. Each reader test writes a scan plus a reference
 * file that names it, opens the reader on the reference, and checks the point count, XY extent,
 * elevation range and points read through FirstPoint/NextPoint. The host test runs the host under
 * mono in a separate process and checks the lines it prints for each codec.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;

using AmberCore.IsdCodecAPI.Common;
using ObreRix;
using Xunit;

public class Part002Tests : IDisposable
{
    /// <summary>
    /// A fresh folder name per instance; xUnit builds a new instance for each test, so every test
    /// writes into its own folder, which Dispose deletes with everything in it.
    /// </summary>
    private readonly string m_dir = Path.Combine(Path.GetTempPath(), "Part002Tests_" + Guid.NewGuid().ToString("N"));

    public Part002Tests() { Directory.CreateDirectory(m_dir); }

    public void Dispose() { Directory.Delete(m_dir, true); }

    // Writes the point file and a reference file whose first line names it; returns the reference file.
    private string Reference(string pointFile, string text)
    {
        string points = Path.Combine(m_dir, pointFile);
        // A null text writes no points file, so the reference names a path that does not exist.
        if (text != null)
            File.WriteAllText(points, text);
        string reference = Path.Combine(m_dir, pointFile + ".ref");
        // The reference holds the scan's full path followed by a line break.
        File.WriteAllText(reference, points + Environment.NewLine);
        return reference;
    }

    private static List<string> Points(BelretecLeicaReader reader)
    {
        var list = new List<string>();
        for (Point pt = reader.FirstPoint; pt != null; pt = reader.NextPoint)
            list.Add(string.Format("{0} {1} {2} {3} {4} {5} {6}", pt.X, pt.Y, pt.Z, pt.Intensity, pt.R, pt.G, pt.B));
        return list;
    }

    [Fact]
    public void Host_LoadsBothCodecs_GetsClosesAndDisposesTheirImporters()
    {
        var start = new ProcessStartInfo("mono", string.Format("\"{0}\" \"{1}\"",
            typeof(PointCloudHost.Program).Assembly.Location, typeof(TormeLor.PointFileCodec).Assembly.Location))
        { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
        using (Process host = Process.Start(start))
        {
            // Standard output is read to its end before WaitForExit, so the host cannot stall on a
            // full output pipe while this side waits.
            string output = host.StandardOutput.ReadToEnd();
            host.WaitForExit();
            Assert.True(host.ExitCode == 0, output + host.StandardError.ReadToEnd());
            // Splitting on both '\r' and '\n' and dropping empty entries accepts either line
            // ending; each codec gives a header line, then its importer, closed and disposed, in
            // that order.
            Assert.Equal(new[]
            {
                "TormeLor.PointFileCodec: name PointFileCodec, format BelretecPointFile, exporter none",
                "  importer TormeLor.PointFileImport", "  closed", "  disposed",
                "ValnoFen.BelretecTopconVectorCodec: name BelretecTopconVectorCodec, format TopconFile, exporter none",
                "  importer ValnoFen.BelretecTopconVectorImport", "  closed", "  disposed",
            }, output.Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries));
        }
    }

    [Fact]
    public void Reader_Pts_GivesCountExtentsElevationsAndEachPoint()
    {
        // A negative intensity is shifted up by 2047. Dot decimals read the same under a comma-decimal culture.
        string reference = Reference("scan.pts",
            "3\n1.5 2.0 10.0 120 255 128 0\n-3.0 4.0 12.5 -100 10 20 30\n7.0 -1.0 9.0 300 0 0 255\n");
        using (var reader = new BelretecLeicaReader())
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            // The culture is switched only around Open and restored in finally, so the points
            // below are formatted under the original culture.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try { Assert.True(reader.Open(reference)); }
            finally { CultureInfo.CurrentCulture = culture; }
            // The reference file is closed once read.
            using (new FileStream(reference, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
            Assert.Equal(3UL, reader.NumOfPoints);
            Extent xy = reader.XYExtent;
            // X runs from -3.0 to 7.0 and Y from -1.0 to 4.0 across the three points; Z runs from
            // 9.0 to 12.5.
            Assert.Equal(new[] { -3.0, -1.0, 7.0, 4.0 }, new[] { xy.MinX, xy.MinY, xy.MaxX, xy.MaxY });
            Assert.Equal(new[] { 9.0, 12.5 }, new[] { reader.MinElevation, reader.MaxElevation });
            // The second point's intensity -100 becomes -100 + 2047 = 1947; the others keep 120
            // and 300.
            Assert.Equal(new[] { "1.5 2 10 120 255 128 0", "-3 4 12.5 1947 10 20 30", "7 -1 9 300 0 0 255" }, Points(reader));
            reader.Close();
        }
        // A scan shorter than its header's count: a second pass starts again at the first point.
        using (var reader = new BelretecLeicaReader())
        {
            Assert.True(reader.Open(Reference("short.pts", "3\n1 2 3\n4 5 6\n")));
            Assert.Equal(2UL, reader.NumOfPoints);
            // Lines with only X, Y and Z come out with intensity 1 and colour 0 0 0.
            Assert.Equal(new[] { "1 2 3 1 0 0 0", "4 5 6 1 0 0 0" }, Points(reader));
        }
    }

    [Fact]
    public void Reader_PtxOfTwoScans_AppliesEachScansTransform()
    {
        // Scan 1 (2 x 1): turned a quarter about Z and moved by (100, 200, 5); its origin point is
        // skipped. Scan 2 (1 x 2): moved by (0, 0, -10), one row with colour.
        string reference = Reference("scan.ptx",
            "2\n1\n0 0 0\n1 0 0\n0 1 0\n0 0 1\n0 1 0 0\n-1 0 0 0\n0 0 1 0\n100 200 5 1\n1 0 2 0.5\n0 0 0 0.5\n" +
            "1\n2\n0 0 0\n1 0 0\n0 1 0\n0 0 1\n1 0 0 0\n0 1 0 0\n0 0 1 0\n0 0 -10 1\n2 3 4 0.25 10 20 30\n1 1 1 0.75\n");
        using (var reader = new BelretecLeicaReader())
        {
            Assert.True(reader.Open(reference));
            Assert.Equal(3UL, reader.NumOfPoints);
            Extent xy = reader.XYExtent;
            Assert.Equal(new[] { 1.0, 1.0, 100.0, 201.0 }, new[] { xy.MinX, xy.MinY, xy.MaxX, xy.MaxY });
            Assert.Equal(new[] { -9.0, 7.0 }, new[] { reader.MinElevation, reader.MaxElevation });
            // The matrix is applied to the row [x y z 1]: for (1, 0, 2) in scan 1, x = 1·0 +
            // 0·(-1) + 100 = 100, y = 1·1 + 200 = 201, z = 2 + 5 = 7; PTX intensities such as 0.5
            // are kept as read, and points without colour get 0 0 0.
            Assert.Equal(new[] { "100 201 7 0.5 0 0 0", "2 3 -6 0.25 10 20 30", "1 1 -9 0.75 0 0 0" }, Points(reader));
        }
    }

    [Fact]
    public void Reader_Open_IsFalseForMissingEmptyOrOtherExtension()
    {
        foreach (string reference in new[]
        {
            Reference("missing.pts", null), Reference("empty.pts", ""), Reference("scan.txt", "1\n1 2 3 4 5 6 7\n"),
        })
        {
            using (var reader = new BelretecLeicaReader())
            {
                Assert.False(reader.Open(reference), reference);
                Assert.False(reader.IsOpen);
            }
        }
    }
}
