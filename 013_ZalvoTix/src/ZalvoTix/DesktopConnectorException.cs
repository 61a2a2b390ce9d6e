/*
 * Defines the exception raised for Desktop Connector failures together with the user-facing text
 * attached to it. Each DesktopConnectorException carries a ReturnCode and an ErrorInfo chosen from
 * that code. Known codes map to cached ErrorInfo objects built from localized resources, while any
 * other code gets an empty ErrorInfo. ErrorMessagesResouces builds each message on first access
 * and then returns the same instance, so every exception with the same code shares one object.
 */
using Autodesk.Civil.Logging;
using System;

namespace ZalvoTix
{
    /// <summary>
    /// Title, body, help text and help link shown for an error. All four are null in the empty
    /// instance used for unmapped codes.
    /// </summary>
    public class ErrorInfo
    {
        public string Title { get; set;  }
        public string Text { get; set; }
        public string HelpText { get; set; }
        public string HelpLink { get; set; }
    }

    /// <summary>
    /// Each property checks its backing field for null, fills it from the resource strings once,
    /// and returns that cached object afterwards.
    /// </summary>
    public static class ErrorMessagesResouces
    {
        private static ErrorInfo desktopConnectorApiRequiresUpdateMessage;
        // 'API Requires Update' Error Message
        public static ErrorInfo DesktopConnectorApiRequiresUpdateMessage
        {
            get
            {
                if(desktopConnectorApiRequiresUpdateMessage == null)
                {
                    // Unlike the others, Text is altered: every case-sensitive occurrence of one
                    // product name in the resource string is replaced by a broader wording.
                    // Because the object is cached, the replacement runs once.
                    desktopConnectorApiRequiresUpdateMessage = new ErrorInfo
                    {
                        Title = ZalvoTix.Resources.Resources.DESKTOPCONNECTOR_EXCEPTION_APIREQUIRESUPDATE_TITLE,
                        Text = ZalvoTix.Resources.Resources.DESKTOPCONNECTOR_EXCEPTION_APIREQUIRESUPDATE_TEXT.Replace("Civil 3D", "AutoCAD (or Civil 3D)"),
                        HelpText = ZalvoTix.Resources.Resources.DESKTOPCONNECTOR_EXCEPTION_APIREQUIRESUPDATE_FOOTTEXT,
                        HelpLink = ZalvoTix.Resources.Resources.DESKTOPCONNECTOR_EXCEPTION_APIREQUIRESUPDATE_FOOTLINK
                    };
                }

                return desktopConnectorApiRequiresUpdateMessage;
            }
        }

        private static ErrorInfo desktopConnectorRequireUpdateMessage;
        // Required Update
        public static ErrorInfo DesktopConnectorRequireUpdateMessage
        {
            get
            {
                if (desktopConnectorRequireUpdateMessage == null)
                {
                    // Shared by two codes, RequiresUpdate and ForcedUpdate, so both show the same
                    // text.
                    desktopConnectorRequireUpdateMessage = new ErrorInfo
                    {
                        Title = ZalvoTix.Resources.Resources.DESKTOPCONNECTOR_EXCEPTION_REQUIRESUPDATE_TITLE,
                        Text = ZalvoTix.Resources.Resources.DESKTOPCONNECTOR_EXCEPTION_REQUIRESUPDATE_TEXT,
                        HelpText = ZalvoTix.Resources.Resources.DESKTOPCONNECTOR_EXCEPTION_REQUIRESUPDATE_FOOTTEXT,
                        HelpLink = ZalvoTix.Resources.Resources.DESKTOPCONNECTOR_EXCEPTION_REQUIRESUPDATE_FOOTLINK
                    };
                }

                return desktopConnectorRequireUpdateMessage;
            }
        }

        private static ErrorInfo desktopConnectorNotRunningMessage;
        // Autodesk Desktop Connector Not Running
        public static ErrorInfo DesktopConnectorNotRunningMessage
        {
            get
            {
                if (desktopConnectorNotRunningMessage == null)
                {
                    desktopConnectorNotRunningMessage = new ErrorInfo
                    {
                        Title = ZalvoTix.Resources.Resources.DESKTOPCONNECTOR_EXCEPTION_NOTRUNNING_TITLE,
                        Text = ZalvoTix.Resources.Resources.DESKTOPCONNECTOR_EXCEPTION_NOTRUNNING_TEXT,
                        HelpText = ZalvoTix.Resources.Resources.DESKTOPCONNECTOR_EXCEPTION_NOTRUNNING_FOOTTEXT,
                        HelpLink = ZalvoTix.Resources.Resources.DESKTOPCONNECTOR_EXCEPTION_NOTRUNNING_FOOTLINK
                    };
                }

                return desktopConnectorNotRunningMessage;
            }
        }

        // Autodesk Desktop Connector Not Installed
        private static ErrorInfo desktopConnectorNotInstalledMessage;
        public static ErrorInfo DesktopConnectorNotInstalledMessage
        {
            get
            {
                if (desktopConnectorNotInstalledMessage == null)
                {
                    desktopConnectorNotInstalledMessage = new ErrorInfo
                    {
                        Title = ZalvoTix.Resources.Resources.DESKTOPCONNECTOR_EXCEPTION_NOTINSTALLED_TITLE,
                        Text = ZalvoTix.Resources.Resources.DESKTOPCONNECTOR_EXCEPTION_NOTINSTALLED_TEXT,
                        HelpText = ZalvoTix.Resources.Resources.DESKTOPCONNECTOR_EXCEPTION_NOTINSTALLED_FOOTTEXT,
                        HelpLink = ZalvoTix.Resources.Resources.DESKTOPCONNECTOR_EXCEPTION_NOTINSTALLED_FOOTLINK
                    };
                }

                return desktopConnectorNotInstalledMessage;
            }
        }

        private static ErrorInfo desktopConnectorApiErrorMessage;
        // Autodesk API Error
        public static ErrorInfo DesktopConnectorApiErrorMessage
        {
            get
            {
                if (desktopConnectorApiErrorMessage == null)
                {
                    desktopConnectorApiErrorMessage = new ErrorInfo
                    {
                        Title = ZalvoTix.Resources.Resources.DESKTOPCONNECTOR_EXCEPTION_APIEXCEPTION_TITLE,
                        Text = ZalvoTix.Resources.Resources.DESKTOPCONNECTOR_EXCEPTION_APIEXCEPTION_TEXT,
                        HelpText = ZalvoTix.Resources.Resources.DESKTOPCONNECTOR_EXCEPTION_APIEXCEPTION_FOOTTEXT,
                        HelpLink = ZalvoTix.Resources.Resources.DESKTOPCONNECTOR_EXCEPTION_APIEXCEPTION_FOOTLINK
                    };
                }

                return desktopConnectorApiErrorMessage;
            }
        }
    }

    public class DesktopConnectorException : Exception
    {
        /// <summary>
        /// Returns the cached message for the six mapped codes. The default branch allocates a new
        /// empty ErrorInfo on every call instead of caching one.
        /// </summary>
        private static ErrorInfo GetErrorInfo(ReturnCode errorCode)
        {
            ErrorInfo errorInfo = null;
            switch (errorCode)
            {
                case ReturnCode.DesktopConnectorApiRequiresUpdateError:
                    errorInfo = ErrorMessagesResouces.DesktopConnectorApiRequiresUpdateMessage;
                    break;
                case ReturnCode.DesktopConnectorRequiresUpdateError:
                    errorInfo = ErrorMessagesResouces.DesktopConnectorRequireUpdateMessage;
                    break;
                case ReturnCode.DesktopConnectorForcedUpdateError:
                    errorInfo = ErrorMessagesResouces.DesktopConnectorRequireUpdateMessage;
                    break;
                case ReturnCode.DesktopConnectorNotRunningError:
                    errorInfo = ErrorMessagesResouces.DesktopConnectorNotRunningMessage;
                    break;
                case ReturnCode.DesktopConnectorNotInstalledError:
                    errorInfo = ErrorMessagesResouces.DesktopConnectorNotInstalledMessage;
                    break;
                case ReturnCode.DesktopConnectorApiError:
                    errorInfo = ErrorMessagesResouces.DesktopConnectorApiErrorMessage;
                    break;
                default:
                    errorInfo = new ErrorInfo();
                    break;
            }

            return errorInfo;
        }

        /// <summary>
        /// Without a message argument, Exception falls back to its default message.
        /// </summary>
        public DesktopConnectorException(ReturnCode errorCode) : base()
        {
            this.Code = errorCode;
            this.Error = GetErrorInfo(errorCode);
        }

        public DesktopConnectorException(ReturnCode errorCode, string message) : base(message)
        {
            this.Code = errorCode;
            this.Error = GetErrorInfo(errorCode);
        }

        /// <summary>
        /// Copies the inner exception's message as this exception's own, so code that logs
        /// ex.Message records the underlying error.
        /// </summary>
        public DesktopConnectorException(ReturnCode errorCode, Exception innerException) : base(innerException.Message, innerException)
        {
            this.Code = errorCode;
            this.Error = GetErrorInfo(errorCode);
        }

        /// <summary>
        /// Code can be reassigned after construction, but Error is fixed when the exception is
        /// built, so changing Code does not update Error.
        /// </summary>
        public ReturnCode Code { get; set; }
        public ErrorInfo Error { get; private set; }
    }
}
