namespace Autodesk.Belretec
{
    /// <summary>
    /// Constants are implicitly static and copied into callers at compile time, so changed values
    /// reach other assemblies only when they are recompiled.
    /// </summary>
    class AssemblyInformation
    {
        public const string BuildTag = "C3D_16SP2_Prod64_965.0";
        public const string Comments = "";
        public const string CompanyName = "Autodesk, Inc.";
        public const string ProductName = "AutoCAD Civil 3D";
        public const string ProductVersion = "10.5.965.0";
        public const string LegalTrademarks = "";
        public const string CopyrightNotice = "©Autodesk, Inc. 1998-2016. All rights reserved.";
        public const string FileVersion = "10.5.965.0";
    }
}
