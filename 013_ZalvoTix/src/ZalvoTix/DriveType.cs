using System.ComponentModel;

namespace ZalvoTix
{
    /// <summary>
    /// The description is the drive type text that the service reports for a drive.
    /// </summary>
    public enum DriveType
    {
        Undefined,
        [Description("Docs")]
        BIM360
    }
}
