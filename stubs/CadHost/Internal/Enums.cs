// Stand-in for the CAD host's web-service request enums (Autodesk.AutoCAD.Internal): the HTTP
// method a request is signed for, and where the signer puts the signed parameters.
namespace Autodesk.AutoCAD.Internal
{
    public enum HttpMethod { Get, Post, Put, Delete, Patch }

    /// URL: the signed parameters come back as a query string for the request's address.
    public enum WebServiceRequestParsingMode { URL }
}
