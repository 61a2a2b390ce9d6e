/*
 * Describes where a rendering's output is stored. The storage kind is kept as text under "Type",
 * and a required folder URL sits inside Paths.
 */
using System;
using System.Runtime.Serialization;

namespace Autodesk.AutoCAD.WebServices.Clients.RaaS
{
    [DataContract()]
    [System.Serializable()]
    public class RaaSStoragePaths
    {
        /// <summary>
        /// Required, so data that leaves it out fails to deserialize.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string StorageFolderUrl { get; set; }
    }
    
    [DataContract()]
    [System.Serializable()]
    public class RaaSStorage
    {
        [DataMember(Name = "Type")]
        private string mStorageType;
        [IgnoreDataMember]
        public RaaSStorageType StorageType
        {
            // Text not matching a member, or missing text, reads as Unknown.
            get { return RaaSEnumParser.ParseEnum<RaaSStorageType>(mStorageType, RaaSStorageType.Unknown); }
            set { mStorageType = value.ToString(); }
        }

        [DataMember()]
        public RaaSStoragePaths Paths { get; set; }
    }
}
