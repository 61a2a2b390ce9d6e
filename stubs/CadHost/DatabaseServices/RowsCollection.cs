// Stand-in for the CAD host's rows of a table (Autodesk.AutoCAD.DatabaseServices.RowsCollection): here their count.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class RowsCollection
    {
        internal RowsCollection(int count) { Count = count; }

        public int Count { get; }
    }
}
