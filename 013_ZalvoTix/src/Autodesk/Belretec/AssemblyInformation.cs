namespace Autodesk.Belretec
{
    /// <summary>
    /// CIV3D_METADATA_START
    /// </summary>
    internal class AssemblyInformation
    {
        public const string BuildTag            = "C3D_1657_20251126_1716";
        public const string Comments            = "";
        public const string CompanyName         = "Contoso, Inc.";
        public const string ProductName         = "Contoso Civil 3D";
        /// <summary>
        /// ProductVersion and FileVersion hold the same four-part value.
        /// </summary>
        public const string ProductVersion      = "13.5.1657.0";
        public const string LegalTrademarks     = "";
        public const string CopyrightNotice     = "©Contoso, Inc. 1998-2022. All rights reserved.";
        public const string FileVersion         = "13.5.1657.0";
    }
    /// <summary>
    /// CIV3D_METADATA_END
    /// </summary>
}
