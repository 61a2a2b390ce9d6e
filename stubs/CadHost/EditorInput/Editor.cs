// Stand-in for the CAD host's command-line editor (Autodesk.AutoCAD.EditorInput.Editor): messages go
// to standard output; each prompt prints its message and takes its answer from the next input line
// (a point as x,y[,z], an entity as its handle, a string as the line, an angle in degrees and a
// distance as a number; an empty line cancels). It keeps the pickfirst set and the view shown.
using System;
using System.Globalization;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using CadHost.Host;

namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class Editor
    {
        internal Editor(Document document) { Document = document; }

        public Document Document { get; }

        public void WriteMessage(string message, params object[] parameter)
        {
            Console.Out.Write(parameter == null || parameter.Length == 0 ? message : string.Format(message, parameter));
            Console.Out.Flush();
        }

        public PromptEntityResult GetEntity(PromptEntityOptions options)
        {
            while (true)
            {
                string answer = Ask(options.Message);
                if (string.IsNullOrEmpty(answer))
                    return new PromptEntityResult(PromptStatus.Cancel, ObjectId.Null);
                ObjectId id = ObjectId.Null;
                try
                {
                    Document.Database.TryGetObjectId(Handle.Parse(answer), out id);
                }
                catch (FormatException)
                {
                }
                if (id.IsNull || id.IsErased || !(id.Target is Entity))
                    WriteMessage("\n*Invalid selection*\n");
                else if (!options.Allows(id.Target.GetType()))
                    WriteMessage("\n" + options.RejectMessage + "\n");
                else
                    return new PromptEntityResult(PromptStatus.OK, id);
            }
        }

        public PromptPointResult GetPoint(string message) => GetPoint(new PromptPointOptions(message));

        public PromptPointResult GetPoint(PromptPointOptions options)
        {
            while (true)
            {
                string answer = Ask(options.Message);
                if (string.IsNullOrEmpty(answer))
                    return new PromptPointResult(PromptStatus.Cancel, Point3d.Origin);
                string[] parts = answer.Split(',');
                if ((parts.Length == 2 || parts.Length == 3)
                    && parts.All(p => double.TryParse(p, NumberStyles.Float, CultureInfo.InvariantCulture, out _)))
                {
                    double[] v = parts.Select(p => double.Parse(p, CultureInfo.InvariantCulture)).ToArray();
                    return new PromptPointResult(PromptStatus.OK, new Point3d(v[0], v[1], v.Length == 3 ? v[2] : 0));
                }
                WriteMessage("\nInvalid point.\n");
            }
        }

        /// An angle typed in degrees, counterclockwise from east; the result is in radians.
        public PromptDoubleResult GetAngle(PromptAngleOptions options)
        {
            double? degrees = AskNumber(options.Message);
            return degrees == null
                ? new PromptDoubleResult(PromptStatus.Cancel, 0)
                : new PromptDoubleResult(PromptStatus.OK, degrees.Value * Math.PI / 180);
        }

        /// A distance typed as a number.
        public PromptDoubleResult GetDistance(PromptDistanceOptions options)
        {
            double? distance = AskNumber(options.Message);
            return distance == null
                ? new PromptDoubleResult(PromptStatus.Cancel, 0)
                : new PromptDoubleResult(PromptStatus.OK, distance.Value);
        }

        /// The objects selected before the command (the pickfirst set); Error when there are none.
        public PromptSelectionResult SelectImplied() =>
            implied.Length == 0
                ? new PromptSelectionResult(PromptStatus.Error, null)
                : new PromptSelectionResult(PromptStatus.OK, new SelectionSet(implied));

        /// Sets the pickfirst set, as picking objects before a command does.
        public void SetImpliedSelection(ObjectId[] selectedObjects) =>
            SetImpliedSelection(selectedObjects.Select(id => new SelectedObject(id, IntPtr.Zero)).ToArray());

        /// Sets the pickfirst set to objects picked on a part of them (their graphics markers).
        public void SetImpliedSelection(SelectedObject[] selectedObjects)
        {
            implied = selectedObjects.ToArray();
            if (Application.DocumentManager.MdiActiveDocument == Document)
                Application.UIBindings.Collections.Selection.Changed();
        }

        /// The view shown; the command-line host only keeps it.
        public ViewTableRecord GetCurrentView() =>
            new ViewTableRecord { CenterPoint = view.CenterPoint, Height = view.Height, Width = view.Width };

        public void SetCurrentView(ViewTableRecord value) =>
            view = new ViewTableRecord { CenterPoint = value.CenterPoint, Height = value.Height, Width = value.Width };

        /// The command-line host draws no viewports.
        public ObjectId CurrentViewportObjectId => ObjectId.Null;

        private SelectedObject[] implied = new SelectedObject[0];
        private ViewTableRecord view = new ViewTableRecord();

        public PromptResult GetString(string message) => GetString(new PromptStringOptions(message));

        public PromptResult GetString(PromptStringOptions options)
        {
            string answer = Ask(options.Message);
            if (string.IsNullOrEmpty(answer))
                return new PromptResult(PromptStatus.Cancel, null);
            return new PromptResult(PromptStatus.OK, answer);
        }

        /// Asks until a number is typed; null when cancelled.
        private double? AskNumber(string message)
        {
            while (true)
            {
                string answer = Ask(message);
                if (string.IsNullOrEmpty(answer))
                    return null;
                if (double.TryParse(answer, NumberStyles.Float, CultureInfo.InvariantCulture, out double value))
                    return value;
                WriteMessage("\nRequires a number.\n");
            }
        }

        public void Regen() { }

        public void UpdateScreen() { }

        /// The entities of model space that pass the filter; Error when none does.
        public PromptSelectionResult SelectAll(SelectionFilter filter)
        {
            var modelSpace = (BlockTableRecord)SymbolUtilityServices.GetBlockModelSpaceId(Document.Database).GetObject(OpenMode.ForRead);
            ObjectId[] ids = modelSpace.Where(id => filter == null || filter.Matches((Entity)id.GetObject(OpenMode.ForRead))).ToArray();
            return new PromptSelectionResult(ids.Length == 0 ? PromptStatus.Error : PromptStatus.OK, ids.Length == 0 ? null : new SelectionSet(ids));
        }

        /// Prints the prompt and reads its answer; null at the end of input.
        private string Ask(string message)
        {
            WriteMessage((message ?? string.Empty).TrimStart('\n') + "\n");
            return CommandLine.ReadLine()?.Trim();
        }
    }
}
