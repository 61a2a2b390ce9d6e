namespace ZalvoTix
{
    /// <summary>
    /// Opens a short-lived wrapper for one drive operation.
    /// </summary>
    public delegate DesktopConnectorApiWrapper DesktopConnectorWrapperDelegate();
}
