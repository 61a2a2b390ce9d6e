// Stand-in for the CAD host's web-service request parameter (Autodesk.AutoCAD.Internal): one
// name and value that the request signer signs and returns in the query.
namespace Autodesk.AutoCAD.Internal
{
    public class WebServiceRequestParam
    {
        public WebServiceRequestParam(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public string Value { get; }
    }
}
