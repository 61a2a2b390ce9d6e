using System.ComponentModel;

namespace ZalvoTix
{
    /// <summary>
    /// The description is the id of the service's command.
    /// </summary>
    public enum CommandId
    {
        [Description("Download")]
        Download,
        [Description("Synchronize")]
        Synchronize
    }
}
