namespace ZalvoTix
{
    /// <summary>
    /// Outcome of a drive operation; DesktopConnectorException carries one, and 012 maps them to its
    /// own error codes.
    /// </summary>
    public enum ReturnCode
    {
        None,
        Success,
        Failed,
        ConnectionBroken,
        UserLoggedOut,
        NotOnline,
        WritePermissionRequired,
        OriginalFileNotFound,
        JsonFileParseFailed,
        NotifySendBox,
        ResourceNotFound,
        InternalError,
        DesktopConnectorApiError,
        DesktopConnectorNotInstalledError,
        DesktopConnectorNotRunningError,
        DesktopConnectorForcedUpdateError,
        DesktopConnectorRequiresUpdateError,
        DesktopConnectorApiRequiresUpdateError,
        DesktopConnectorCommandExecuteError,
        DesktopConnectorSynchronizeItemError,
        DesktopConnectorDeleteItemError
    }
}
