/*
 * Fixed English texts for five kinds of service error: an API that needs updating, a service that
 * needs updating, a service not running, a service not installed, and an API error. Each kind has
 * four parts, a title, a body text, a foot text and a foot-link text, and every member is an
 * expression-bodied property returning a constant, so no resource lookup or culture choice
 * happens.
 */
namespace ZalvoTix.Resources
{
    /// <summary>
    /// The message strings of DesktopConnectorException's error infos.
    /// </summary>
    internal static class Resources
    {
        internal static string DESKTOPCONNECTOR_EXCEPTION_APIREQUIRESUPDATE_TITLE => "Cloud-drive API requires update";
        internal static string DESKTOPCONNECTOR_EXCEPTION_APIREQUIRESUPDATE_TEXT => "The cloud-drive service's API requires an update.";
        /// <summary>
        /// This foot text is identical to the one for a service that requires an update, so both
        /// update kinds tell the user the same step.
        /// </summary>
        internal static string DESKTOPCONNECTOR_EXCEPTION_APIREQUIRESUPDATE_FOOTTEXT => "Update the cloud-drive service.";
        internal static string DESKTOPCONNECTOR_EXCEPTION_APIREQUIRESUPDATE_FOOTLINK => "Cloud-drive service API update";

        internal static string DESKTOPCONNECTOR_EXCEPTION_REQUIRESUPDATE_TITLE => "Cloud-drive service requires update";
        internal static string DESKTOPCONNECTOR_EXCEPTION_REQUIRESUPDATE_TEXT => "The cloud-drive service requires an update.";
        internal static string DESKTOPCONNECTOR_EXCEPTION_REQUIRESUPDATE_FOOTTEXT => "Update the cloud-drive service.";
        internal static string DESKTOPCONNECTOR_EXCEPTION_REQUIRESUPDATE_FOOTLINK => "Cloud-drive service update";

        /// <summary>
        /// The not-running and not-installed kinds differ only in the action asked for, starting
        /// versus installing the service.
        /// </summary>
        internal static string DESKTOPCONNECTOR_EXCEPTION_NOTRUNNING_TITLE => "Cloud-drive service not running";
        internal static string DESKTOPCONNECTOR_EXCEPTION_NOTRUNNING_TEXT => "The cloud-drive service is not running.";
        internal static string DESKTOPCONNECTOR_EXCEPTION_NOTRUNNING_FOOTTEXT => "Start the cloud-drive service.";
        internal static string DESKTOPCONNECTOR_EXCEPTION_NOTRUNNING_FOOTLINK => "Starting the cloud-drive service";

        internal static string DESKTOPCONNECTOR_EXCEPTION_NOTINSTALLED_TITLE => "Cloud-drive service not installed";
        internal static string DESKTOPCONNECTOR_EXCEPTION_NOTINSTALLED_TEXT => "The cloud-drive service is not installed.";
        internal static string DESKTOPCONNECTOR_EXCEPTION_NOTINSTALLED_FOOTTEXT => "Install the cloud-drive service.";
        internal static string DESKTOPCONNECTOR_EXCEPTION_NOTINSTALLED_FOOTLINK => "Installing the cloud-drive service";

        internal static string DESKTOPCONNECTOR_EXCEPTION_APIEXCEPTION_TITLE => "Cloud-drive API error";
        internal static string DESKTOPCONNECTOR_EXCEPTION_APIEXCEPTION_TEXT => "The cloud-drive service's API reported an error.";
        /// <summary>
        /// The only foot text here that asks the user to retry rather than act on the service.
        /// </summary>
        internal static string DESKTOPCONNECTOR_EXCEPTION_APIEXCEPTION_FOOTTEXT => "Try again later.";
        internal static string DESKTOPCONNECTOR_EXCEPTION_APIEXCEPTION_FOOTLINK => "Cloud-drive API errors";
    }
}
