// Stand-in for the handler of a document's command events (Autodesk.AutoCAD.ApplicationServices.CommandEventHandler).
namespace Autodesk.AutoCAD.ApplicationServices
{
    public delegate void CommandEventHandler(object sender, CommandEventArgs e);
}
