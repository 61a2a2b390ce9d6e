/*
 * Status codes returned by the wrapper. ConvertErrorCode maps each listed ReturnCode to one of
 * these and everything else to eGeneralFailure.
 */
using AeccDCAPIWrapper;
using ZalvoTix;

namespace AeccDCAPIWrapper
{
    public enum DesktopConnectorErrorCode
    {
        eSuccess = 0,
        eConnectionBroken = 1,
        eUserLoggedOut = 2,
        eDesktopConnectorNotOnline = 3,
        eWritePermissionRequired = 4,
        eOgigialFileNotFound = 5,
        eGeneralFailure = 6,
        eJsonFileParseFailed = 257,
        eNotifySendBoxFailed = 260
    };
}
