// Stand-in for the CAD host's task dialog (Autodesk.Windows.TaskDialog). Shown in the host program's
// console: its title, texts and buttons go to standard output, and the next input line names the
// button to press (its text, '&' aside); an empty line closes it as Cancel does.
using System;
using System.Collections.Generic;
using System.Linq;
using CadHost.Host;

namespace Autodesk.Windows
{
    public class TaskDialog
    {
        private static readonly (TaskDialogCommonButtons Button, int Id)[] CommonIds =
        {
            (TaskDialogCommonButtons.Ok, 1), (TaskDialogCommonButtons.Yes, 6), (TaskDialogCommonButtons.No, 7),
            (TaskDialogCommonButtons.Cancel, 2), (TaskDialogCommonButtons.Retry, 4), (TaskDialogCommonButtons.Close, 8)
        };

        public string WindowTitle { get; set; }
        public string MainInstruction { get; set; }
        public string ContentText { get; set; }
        public TaskDialogCommonButtons CommonButtons { get; set; }
        public List<TaskDialogButton> Buttons { get; } = new List<TaskDialogButton>();

        /// The task dialog of that key in a XAML resource dictionary (a pack address such as
        /// "/Assembly;component/Path.xaml").
        public static TaskDialog CreateFromFile(Uri resourceUri, string key)
        {
            var dictionary = (System.Windows.ResourceDictionary)System.Windows.Application.LoadComponent(resourceUri);
            return (TaskDialog)dictionary[key];
        }

        /// Shows the dialog and returns the id of the button pressed.
        public int Show(IntPtr owner)
        {
            var buttons = Buttons.Select(b => (Text: b.Text.Replace("&", ""), b.Id))
                .Concat(CommonIds.Where(c => CommonButtons.HasFlag(c.Button)).Select(c => (Text: c.Button.ToString(), c.Id)))
                .ToList();
            Console.WriteLine("[" + WindowTitle + "] " + string.Join(" ", new[] { MainInstruction, ContentText }.Where(t => !string.IsNullOrEmpty(t))));
            Console.WriteLine("Buttons: " + string.Join(" | ", buttons.Select(b => b.Text)));
            while (true)
            {
                string answer = CommandLine.ReadLine()?.Trim();
                if (string.IsNullOrEmpty(answer))
                    return 2;
                var pressed = buttons.FirstOrDefault(b => string.Equals(b.Text, answer, StringComparison.OrdinalIgnoreCase));
                if (pressed.Text != null)
                    return pressed.Id;
                Console.WriteLine("No button " + answer + " in " + WindowTitle);
            }
        }
    }
}
