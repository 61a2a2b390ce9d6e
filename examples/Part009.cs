/*
 * Opens the drawing at the first argument's path, creates the ribbon palette set and prints the
 * style names and display flag read through a UtilityWrapper. It then sets the editor's implied
 * selection from drawing handles, prints what AecRibbonUtils reports about it, and does the same
 * for profile 41. Last, it swaps standard input for the text "RIBBONCLICK" and calls the host
 * program's Main with the drawing and this assembly's path, so the host reads RibbonClick's
 * command name as its input.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.Aec.UI.Ribbon;
using Autodesk.Aec.UI.Ribbon.Data;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Ribbon;
using Autodesk.AutoCAD.Runtime;

namespace Examples
{
    // Part 009: the ribbon's data source and helpers on the drawing given (such as
    // examples/Part009.dwg.txt); then the host program runs a ribbon click that sends macros.
    public static class Part009
    {
        public static void Run(string[] args)
        {
            Document doc = Application.DocumentManager.Open(args[0], false);
            RibbonServices.CreateRibbonPaletteSet();
            var wrapper = new UtilityWrapper();
            // The handler only prints the name of each property this wrapper instance reports as
            // changed.
            wrapper.PropertyChanged += (sender, e) => Console.WriteLine("  refresh: " + e.PropertyName);
            // Cast<string> turns the collection into strings for string.Join; an item that is not
            // a string would throw InvalidCastException.
            Console.WriteLine("Wall endcap styles: " + string.Join(", ", wrapper.AvailableWallEndcapStyleNames.Cast<string>()));
            Console.WriteLine("Opening endcap styles: " + string.Join(", ", wrapper.AvailableOpeningEndcapStyleNames.Cast<string>()));
            Console.WriteLine("Wall justification lines shown: " + wrapper.IsWallJustificationLineDisplayed);

            Console.WriteLine("Selecting walls 31 and 32 and curtain wall 33");
            // Handles are hexadecimal text, so "31" names handle 0x31, which is 49; Id turns each
            // into an ObjectId.
            doc.Editor.SetImpliedSelection(new[] { Id(doc, "31"), Id(doc, "32"), Id(doc, "33") });
            ObjectIdCollection selected = AecRibbonUtils.getCurrentSelectionSet();
            // Indexing selected[0] and selected[1] needs a selection set of at least two ids.
            Console.WriteLine("Selected: {0}; of different classes: {1}; walls 31 and 32 of one style: {2}", selected.Count,
                AecRibbonUtils.IsMultipleVaryingObjects(), AecRibbonUtils.ObjectsHaveSameStyle(new ObjectIdCollection(new[] { selected[0], selected[1] }), ObjectId.Null));

            Console.WriteLine("In-place edit: {0}; profile rings: {1}", AecRibbonUtils.IsACAEIPMode(), AecRibbonUtils.getIPEProfileRingCount());
            doc.Editor.SetImpliedSelection(new[] { Id(doc, "41") });
            bool roof = false, floor = false;
            // Both flags start false and are passed by ref, so the printed values are whatever the
            // call leaves in them.
            AecRibbonUtils.getEditingOperationData(Id(doc, "41"), ref roof, ref floor);
            Console.WriteLine("Edited profile 41 has a hidden edge: {0}; its wall's roof line standard: {1}, floor line: {2}",
                AecRibbonUtils.hasIPEProfileHiddenEdge(), roof, floor);

            Console.WriteLine("The host program, with a ribbon click as its command:");
            // Swapping standard input here means the host's first read gets "RIBBONCLICK" followed
            // by a newline.
            Console.SetIn(new StringReader("RIBBONCLICK\n"));
            CadHost.Host.Program.Main(new[] { "--drawing", args[0], typeof(Part009).Assembly.Location });
        }

        /// A ribbon click: a command macro, a transparent one, a menu macro with its own cancels, and
        /// the justification toggle.
        [CommandMethod("RIBBONCLICK")]
        public static void RibbonClick()
        {
            AecRibbonUtils.SendStringToExecute("_AecWallAdd ", true, true, false, true, "Build");
            AecRibbonUtils.SendStringToExecute("'_Zoom ", true, true, false, true, null);
            AecRibbonUtils.SendStringToExecute("^C^C_AecDoorAdd ", true, true, false, true, "Build");
            // A fresh wrapper instance, not the one in Run, so the handler attached there is not
            // on this object.
            new UtilityWrapper().IsWallJustificationLineDisplayed = false;
        }

        /// <summary>
        /// Convert.ToInt64 with base 16 parses the handle text, and the 0 goes to GetObjectId as
        /// its last argument.
        /// </summary>
        private static ObjectId Id(Document doc, string handle) => doc.Database.GetObjectId(false, new Handle(Convert.ToInt64(handle, 16)), 0);
    }
}
