/*
 * Writes a description of a drawing to a uniquely named temp file, reads it into a new database
 * and deletes the file. It then prints every part size of the pressure parts list with handle 5,
 * domain by domain. Next it wraps an alignment's native superelevation data, changes each element,
 * prints the elements and shows that a negative smoothing length is refused. The native alignment
 * is destroyed last.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Land.DatabaseServices;

namespace Examples
{
    // Parts 005 and 018 as a library: the part sizes of a pressure parts list in a drawing, and an
    // alignment's superelevation data with its checked setters.
    public static class Part005
    {
        public static unsafe void Run(string[] args)
        {
            // The "N" format gives 32 hex digits with no hyphens, so concurrent runs do not share
            // a file.
            string drawing = Path.Combine(Path.GetTempPath(), "Part005_" + Guid.NewGuid().ToString("N") + ".dwg");
            File.WriteAllText(drawing, "PressurePartList handle=5 Name=PVC Sizes=Pipe:110;Pipe:160;Elbow:110;Valve:160\n");
            var db = new Database(false, true);
            db.ReadDwgFile(drawing, FileShare.Read, false, null);
            File.Delete(drawing);

            // Handle 5 is the one the written text gives the parts list.
            var list = (PressurePartList)db.GetObjectId(false, new Handle(5), 0).GetObject(OpenMode.ForRead);
            foreach (PressurePartDomainType domain in Enum.GetValues(typeof(PressurePartDomainType)))
                foreach (PressurePartSize size in list.GetParts(domain))
                    Console.WriteLine("{0} {1} {2}: outside diameter {3}, valid {4}", list.Name, size.Domain, size.PartType,
                        size.GetProperty(PressurePartContextType.OutsideDiameter), size.IsValid);
            var pipes = list.GetParts(PressurePartDomainType.Pipe);
            // Compares a size re-read from the list with the first one held, then the 110 pipe
            // with the 160 pipe.
            Console.WriteLine("110 equals 110 read again: {0}; 110 equals 160: {1}",
                pipes[0].Equals(list.GetParts(PressurePartDomainType.Pipe)[0]), pipes[0].Equals(pipes[1]));

            // The host's alignment hands its native superelevation data to the wrapper's constructor.
            AeccDbAlignment* alignment = AeccDbAlignment.create(0, 40, 80);
            // The constructor is not public, so it is reached by reflection and given the native
            // pointer.
            var data = (SuperElevationData)typeof(SuperElevationData).GetConstructors(BindingFlags.Instance | BindingFlags.NonPublic)[0]
                .Invoke(new object[] { (IntPtr)alignment });
            foreach (SuperElevationDataElement element in data)
            {
                // Example: an element at station 40 gets a smoothing length of 4.
                element.SmoothingCurveLength = element.RawStation / 10;
                element.SetSegmentCrossSlope(SuperElevationCrossSegmentType.SuperLeftOutLaneCrossSlope, -0.02);
            }
            foreach (SuperElevationDataElement element in data)
                Console.WriteLine("station {0}: {1}, smoothing length {2}", element.RawStation, element.TransitionPointType, element.SmoothingCurveLength);
            try
            {
                // The catch expects the setter to refuse -1 with ArgumentOutOfRangeException; any
                // other exception propagates and skips destroy.
                data.First().SmoothingCurveLength = -1;
            }
            catch (ArgumentOutOfRangeException)
            {
                Console.WriteLine("smoothing length -1 refused");
            }
            // The alignment owns the native data and the wrapper frees nothing, so destroying the
            // alignment is the only release, after the wrapper is used.
            AeccDbAlignment.destroy(alignment);
        }
    }
}
