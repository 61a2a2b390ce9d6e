// Stand-in for the CAD host's API exception (Autodesk.AutoCAD.Runtime.Exception), carrying an ErrorStatus.
namespace Autodesk.AutoCAD.Runtime
{
    public class Exception : System.Exception
    {
        public Exception(ErrorStatus errorStatus) : base(errorStatus.ToString()) { ErrorStatus = errorStatus; }
        public Exception(ErrorStatus errorStatus, string message) : base(message) { ErrorStatus = errorStatus; }

        public ErrorStatus ErrorStatus { get; }
    }
}
