/*
 * String constants naming metadata keys; each key starts with the same "x-ads-" text held in
 * MetaKeyPrefix, so callers can look up a single entry by name or pick out every entry of this
 * family by that prefix.
 */
using System;

namespace Autodesk.AutoCAD.WebServices.Clients.Nitrogen
{
    public static class NitrogenMetaKeys
    {
        public const string Id = "x-ads-id";
        public const string Name = "x-ads-name";
        public const string ParentId = "x-ads-parentid";
        public const string ServiceId = "x-ads-service-id";
        public const string OwnerId = "x-ads-ownerid";
        public const string OwnerName = "x-ads-ownername";
        public const string CreatedTime = "x-ads-createdtime";
        public const string ModifiedTime = "x-ads-modifiedtime";
        public const string Hash = "x-ads-hash";
        public const string AclAllow = "x-ads-acl-allow";
        public const string Version = "x-ads-version";
        public const string FileSize = "x-ads-filesize";
        public const string MimeType = "x-ads-mimetype";
        /// <summary>
        /// Shared leading text of every key above, usable for a prefix test on a key name.
        /// </summary>
        public const string MetaKeyPrefix = "x-ads-";
    }
}
