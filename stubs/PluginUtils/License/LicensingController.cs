// Stand-in for the plug-in maker's licence-server client (IDSUtils.License.LicensingController). No
// licence server can be had: every request is refused, without a connection.
using System;

namespace IDSUtils.License
{
    public class LicensingController
    {
        public class CheckOutLicenseRequest
        {
            public string machineIdentifier;
            public string applicationName;
            public string productKey;
            public string licenseType;
            public string serverAddress;
            public string licenseSource;
            public string[] requiredMetaData;
        }

        public string acquireLicenseFromExternalServer(CheckOutLicenseRequest request, bool useProxy, string proxyAddress)
        {
            throw new InvalidOperationException("The licence server refused the request for " + request.applicationName + ".");
        }
    }
}
