/*
 * Envelope of a rendering-service reply: a success flag carried as text, an error string, and the
 * renderings it returns.
 */
using System;
using System.Runtime.Serialization;
using Autodesk.AutoCAD.WebServices.Clients.Nitrogen;

namespace Autodesk.AutoCAD.WebServices.Clients.RaaS
{
    [DataContract()]
    [Serializable()]
    public class RaaSResponse
    {
        /// <summary>
        /// Holds the raw flag; the IsSuccess setter writes "T" or "F".
        /// </summary>
        [DataMember(Name = "is_success")]
        private string mIsSuccess;
        [IgnoreDataMember()]
        public bool IsSuccess
        {
            get
            {
                // "T" or "t" means success; null, "F" or any other text means failure.
                return "T".Equals(mIsSuccess, StringComparison.InvariantCultureIgnoreCase);
            }
            set
            {
                mIsSuccess = value ? "T" : "F";
            }
        }


        [DataMember(Name = "error")]
        public string Error { get; set; }

        /// <summary>
        /// The renderings arrive under the "response" key.
        /// </summary>
        [DataMember(Name = "response")]
        public RaaSRendering[] Renderings { get; set; }
    }
}
