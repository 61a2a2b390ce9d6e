// Stand-in for the cloud-drive service API's exceptions (Autodesk.DesktopConnector.API).
using System;

namespace Autodesk.DesktopConnector.API
{
    public class ApiException : Exception
    {
        public ApiException(string message) : base(message) { }
    }

    public class DesktopConnectorNotInstalledException : ApiException
    {
        public DesktopConnectorNotInstalledException() : base("The service is not installed.") { }
    }

    public class DesktopConnectorNotRunningException : ApiException
    {
        public DesktopConnectorNotRunningException() : base("The service is not running.") { }
    }

    public class DesktopConnectorForcedUpdateException : ApiException
    {
        public DesktopConnectorForcedUpdateException() : base("The service requires an update.") { }
    }

    public class DesktopConnectorRequiresUpdateException : ApiException
    {
        public DesktopConnectorRequiresUpdateException() : base("The service requires an update.") { }
    }

    public class DesktopConnectorApiRequiresUpdateException : ApiException
    {
        public DesktopConnectorApiRequiresUpdateException() : base("The service's API requires an update.") { }
    }
}
