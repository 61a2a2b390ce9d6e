// Stand-in for the CAD host's data bindings (Autodesk.AutoCAD.Windows.Data.DataBindings): the
// collections that the host's user interface binds to.
namespace Autodesk.AutoCAD.Windows.Data
{
    public class DataBindings
    {
        /// What a converter gives back to leave the bound value as it is.
        public static readonly object DoNothing = new object();

        internal DataBindings() { }

        public DataCollections Collections { get; } = new DataCollections();
    }
}
