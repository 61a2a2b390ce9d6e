// Stand-in for a custom button of the CAD host's task dialog (Autodesk.Windows.TaskDialogButton):
// pressing it makes TaskDialog.Show return its Id.
namespace Autodesk.Windows
{
    public class TaskDialogButton
    {
        public int Id { get; set; }
        public string Text { get; set; }
    }
}
