/*
 * Data contract for one rendering request or result. Several enum-typed properties are backed by
 * private string fields. Those fields are what get serialized, and each getter parses its field
 * with RaaSEnumParser, so unexpected or missing text from the service turns into an Unknown-style
 * member and never throws.
 */
using System;
using System.Runtime.Serialization;

namespace Autodesk.AutoCAD.WebServices.Clients.RaaS
{
    [DataContract()]
    [System.Serializable()]
    public class RaaSRendering
    {
        /// <summary>
        /// Left out of the output while null, so an unset status is not sent.
        /// </summary>
        [DataMember(Name = "Status", EmitDefaultValue = false)]
        private string mStatus;
        /// <summary>
        /// Written in lower case by the RenderSetting setter.
        /// </summary>
        [DataMember(Name = "RenderSettingName")]
        private string mRenderSettingName;
        [DataMember(Name = "TypeString")]
        private string mWorkTypeString;
        [DataMember(Name = "RenderKernel")]
        private string mRenderingKernel;

        [DataMember(EmitDefaultValue = false)]
        public string GroupId { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public System.Guid? Id { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string Message { get; set; }

        [IgnoreDataMember()]
        public RaaSStatus Status
        {
            // A missing or unrecognised status reads as RaaSStatus.Unknown.
            get { return RaaSEnumParser.ParseEnum<RaaSStatus>(mStatus, RaaSStatus.Unknown); }
            set { mStatus = value.ToString(); }
        }

        [DataMember()]
        public string ResultFileName { get; set; }

        /// <summary>
        /// With EmitDefaultValue false, a progress of 0.0 is left out of the output and reads back
        /// as 0.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public double Progress { get; set; }

        [DataMember()]
        public bool IsRenderProgressive { get; set; }

        [DataMember()]
        public string RenderCameraName { get; set; }

        [DataMember()]
        public string RenderPreset { get; set; }

        /// <summary>
        /// A value of 0 is left out, as with Progress.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public int QueuedTime { get; set; }

        [DataMember()]
        public string Name { get; set; }

        [IgnoreDataMember()]
        public RaaSRenderSetting RenderSetting
        {
            get { return RaaSEnumParser.ParseEnum<RaaSRenderSetting>(mRenderSettingName, RaaSRenderSetting.Unkown); }
            // Draft is stored as "draft"; the getter ignores case, so the value still reads back
            // as Draft.
            set { mRenderSettingName = value.ToString().ToLower(); }
        }

        /// <summary>
        /// The worker type goes out twice, as the enum under Type and as its name under TypeString,
        /// and both share mWorkTypeString.
        /// </summary>
        [DataMember(Name = "Type")]
        public RaaSWorkerType WorkerType
        {
            get { return RaaSEnumParser.ParseEnum<RaaSWorkerType>(mWorkTypeString, RaaSWorkerType.Unkown); }
            set { mWorkTypeString = value.ToString(); }
        }

        [IgnoreDataMember()]
        public RaaSKernelType RenderKernel
        {
            // No default is passed, so unparsable text gives default(RaaSKernelType), which is
            // Unknown (0).
            get { return RaaSEnumParser.ParseEnum<RaaSKernelType>(mRenderingKernel); }
            set { mRenderingKernel = value.ToString(); }
        }

        [DataMember(EmitDefaultValue = false)]
        public string RenderingType { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string Scene { get; set; }

        [DataMember()]
        public RaaSStorage Storage { get; set; }
    }
}
