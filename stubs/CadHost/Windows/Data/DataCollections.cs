// Stand-in for the CAD host's bound collections (the type of Autodesk.AutoCAD.Windows.Data.DataBindings.Collections).
namespace Autodesk.AutoCAD.Windows.Data
{
    public class DataCollections
    {
        internal DataCollections() { }

        public Selection Selection { get; } = new Selection();
    }
}
