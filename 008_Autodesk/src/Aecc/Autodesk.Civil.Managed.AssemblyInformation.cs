namespace Autodesk.Aecc
{
    internal class AssemblyInformation
    {
        public const string BuildTag = "C3D_10Main_Prod_1387.0";
        public const string Comments = "";
        public const string CompanyName = "Contoso Software Corp.";
        public const string ProductName = "AutoCAD Civil 3D";
        public const string ProductVersion = "7.0.1387.0";
        public const string LegalTrademarks = "";
        public const string CopyrightNotice = "© Contoso Software Corp. 1998-2009. All rights reserved.";
        /// <summary>
        /// FileVersion holds the same text as ProductVersion, but the two are separate constants,
        /// so editing one leaves the other unchanged.
        /// </summary>
        public const string FileVersion = "7.0.1387.0";
    }
}
