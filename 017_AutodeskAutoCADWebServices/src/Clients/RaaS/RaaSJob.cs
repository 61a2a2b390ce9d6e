/*
 * Top-level request body for a render job: the submitting user, an optional description and the
 * scenes, each of which lists its own renderings.
 */
using System;
using System.Runtime.Serialization;

namespace Autodesk.AutoCAD.WebServices.Clients.RaaS
{
    [DataContract()]
    [System.Serializable()]
    public class RaaSJob
    {
        [DataMember()]
        public RaaSUserInfo UserInfo { get; set; }

        /// <summary>
        /// May be absent when the data is read back.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Description { get; set; }

        [DataMember()]
        public RaaSScene[] Scenes { get; set; }
    }
}
