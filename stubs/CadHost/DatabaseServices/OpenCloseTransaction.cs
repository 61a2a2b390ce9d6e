// Stand-in for the CAD host's open-close transaction (Autodesk.AutoCAD.DatabaseServices.OpenCloseTransaction);
// here it behaves as a plain transaction.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class OpenCloseTransaction : Transaction
    {
        internal OpenCloseTransaction(TransactionManager manager) : base(manager) { }
    }
}
