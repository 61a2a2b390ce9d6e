/*
 * Identifies the submitting user; the user kind is serialized as an enum under the name "Type".
 */
using System.Runtime.Serialization;

namespace Autodesk.AutoCAD.WebServices.Clients.RaaS
{
    [DataContract(Name = "UserInfo")]
    [System.Serializable()]
    public class RaaSUserInfo
    {
        [DataMember()]
        public string UserId { get; set; }

        /// <summary>
        /// Left out of the output while null.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string UserName { get; set; }


        [DataMember()]
        public bool EmailFlag { get; set; }

        [DataMember(Name = "Type")]
        public RaaSUserType UserType { get; set; }
    }
}
