/*
 * One scene in a job: the file it is loaded from, its name, and the renderings requested for it.
 */
using System;
using System.Runtime.Serialization;

namespace Autodesk.AutoCAD.WebServices.Clients.RaaS
{
    /// <summary>
    /// Serialized under the contract name "Scene".
    /// </summary>
    [DataContract(Name = "Scene")]
    [System.Serializable()]
    public class RaaSScene
    {
        [DataMember()]
        public string FileUri { get; set; }

        [DataMember()]
        public string Name { get; set; }

        [DataMember()]
        public RaaSRendering[] Renderings { get; set; }
    }
}
