// Part of the CAD host stand-in's program: its own commands QSAVE and -ETRANSMIT, in their
// plainest working form. An empty answer to a prompt cancels the command.
using System;
using System.IO;
using System.IO.Compression;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace CadHost.Host
{
    internal static class FileCommands
    {
        /// Saves the active drawing to its file; a drawing never saved asks for a file name first.
        public static void QSave()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            string fileName = doc.Database.Filename;
            if (string.IsNullOrEmpty(fileName))
                fileName = Ask(doc, "Save drawing as: ");
            doc.Database.SaveAs(fileName, DwgVersion.Current);
        }

        /// -ETRANSMIT: with the option Create, packs the active drawing's saved file into the zip
        /// file named next; the drawing stands at the top of the zip under its file name.
        public static void ETransmit()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            string option = Ask(doc, "Enter an option [Create transmittal package]: ").TrimStart('_');
            if (!"create".StartsWith(option, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Invalid option: " + option);
            string zipFile = Ask(doc, "Package file name: ");
            string drawing = doc.Database.Filename;
            if (!File.Exists(drawing))
                throw new FileNotFoundException("The drawing is not saved", drawing);
            using (ZipArchive zip = ZipFile.Open(zipFile, ZipArchiveMode.Create))
                zip.CreateEntryFromFile(drawing, drawing.Substring(drawing.LastIndexOfAny(new[] { '/', '\\' }) + 1));
        }

        private static string Ask(Document doc, string message)
        {
            PromptResult answer = doc.Editor.GetString(new PromptStringOptions(message));
            if (answer.Status != PromptStatus.OK)
                throw new OperationCanceledException();
            return answer.StringResult;
        }
    }
}
