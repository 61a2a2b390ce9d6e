// Stand-in for the CAD host's application delegates (Autodesk.AutoCAD.ApplicationServices).
namespace Autodesk.AutoCAD.ApplicationServices
{
    public delegate void DocumentCollectionEventHandler(object sender, DocumentCollectionEventArgs e);
}
