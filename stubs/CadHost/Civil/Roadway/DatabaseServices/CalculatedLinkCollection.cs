// Stand-in for the civil layer's list of that name (Autodesk.Civil.Roadway.DatabaseServices.CalculatedLinkCollection).
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Autodesk.Civil.Roadway.DatabaseServices
{
    public class CalculatedLinkCollection : ReadOnlyCollection<CalculatedLink>
    {
        internal CalculatedLinkCollection(IList<CalculatedLink> items) : base(items) { }
    }
}
