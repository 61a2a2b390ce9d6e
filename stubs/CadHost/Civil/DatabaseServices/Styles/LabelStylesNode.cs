// Stand-in for the civil layer's node of the label style tree (Autodesk.Civil.DatabaseServices.Styles.LabelStylesNode):
// its collections are the label styles filed under the node's path and the collection's name.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public abstract class LabelStylesNode
    {
        private readonly Database database;
        private readonly string path;

        protected internal LabelStylesNode(Database database, string path)
        {
            this.database = database;
            this.path = path;
        }

        protected internal LabelStyleCollection GetLabelStyleCollection(string name) => new LabelStyleCollection(database, path + "." + name);
    }
}
