/*
 * Sets up the static settings of the web-service clients before use. Configure asks WSUtils which
 * server is active, sets the OAuth consumer key and secret for it, and takes each client's URL
 * from GetServiceURL. That method maps a service and server pair to a registry value name and
 * reads the value under the product's machine registry key. Any failure, or a missing value, gives
 * an empty string. After that, Configure checks all three URLs together: if any one is empty, all
 * three are replaced with built-in defaults, so a partial registry setup never mixes with them.
 */
using System;
using Autodesk.AutoCAD.WebServices.Clients.Nitrogen;
using Autodesk.AutoCAD.WebServices.Clients.RaaS;
using Autodesk.AutoCAD.WebServices.Clients.Neon;
using Autodesk.AutoCAD.DatabaseServices;
using System.Security.AccessControl;
using Autodesk.AutoCAD.Runtime;

using Regkey = Autodesk.AutoCAD.Runtime.RegistryKey;
using Microsoft.Win32;
using Autodesk.AutoCAD.Internal;

namespace Autodesk.AutoCAD.WebServices.Clients
{
    public class ServiceConfigurator
    {
        public enum ServerType { Staging, Production }
        public enum ServiceType { RaaS, Neon, Nitrogen }
        /// <summary>
        /// Appended to the trimmed product root key to find the subkey that holds the URL values.
        /// </summary>
        private const string SERVICE_URL_REG_KEY = "\\Applications\\AcCloudRender";
        private const string RAASPRODURL_REG_NAME = "RAASPRODURL";
        private const string NEONPRODURL_REG_NAME = "NEONPRODURL";
        private const string NITROGENPRODURL_REG_NAME = "NITROGENPRODURL";
        private const string RAASSTAGINGURL_REG_NAME = "RAASSTAGINGURL";
        private const string NEONSTAGINGURL_REG_NAME = "NEONSTAGINGURL";
        private const string NITROGENSTAGINGURL_REG_NAME = "NITROGENSTAGINGURL";

        public static void Configure()
        {
            if (WSUtils.Server.Staging == WSUtils.GetServer())
            {
                OAuthClientBase.ConsumerKey = "<STAGING_CONSUMER_KEY>";
                OAuthClientBase.ConsumerSecret = "<STAGING_CONSUMER_SECRET>";

                RaaSClient.ServiceUrl = GetServiceURL(ServiceType.RaaS, ServerType.Staging);
                NitrogenClient.ServiceUrl = GetServiceURL(ServiceType.Nitrogen, ServerType.Staging); 
                NeonClient.WebSiteUrl = GetServiceURL(ServiceType.Neon, ServerType.Staging);
            }
            else if (WSUtils.GetServer() == WSUtils.Server.Production)
            {
                OAuthClientBase.ConsumerKey = "<PRODUCTION_CONSUMER_KEY>";
                OAuthClientBase.ConsumerSecret = "<PRODUCTION_CONSUMER_SECRET>";

                RaaSClient.ServiceUrl = GetServiceURL(ServiceType.RaaS, ServerType.Production);
                NitrogenClient.ServiceUrl = GetServiceURL(ServiceType.Nitrogen, ServerType.Production);
                NeonClient.WebSiteUrl = GetServiceURL(ServiceType.Neon, ServerType.Production);
            }

            // This check also runs when the server is neither staging nor production; in that case
            // none of the URLs were set above.
            if (string.IsNullOrEmpty(RaaSClient.ServiceUrl) || string.IsNullOrEmpty(NitrogenClient.ServiceUrl) || string.IsNullOrEmpty(NeonClient.WebSiteUrl))
            {
                RaaSClient.ServiceUrl = "http://render-service.example";
                NitrogenClient.ServiceUrl = "https://storage-api.example/storage";
                NeonClient.WebSiteUrl = "http://render-site.example";
            }
        }

        public static string GetServiceURL(ServiceType serviceType, ServerType serverType)
        {
            string servicesReg;
            switch (serviceType)
            {
                case ServiceType.RaaS:
                    // Any server type other than Production picks the staging value name.
                    servicesReg = serverType == ServerType.Production ? RAASPRODURL_REG_NAME : RAASSTAGINGURL_REG_NAME;
                    break;
                case ServiceType.Neon:
                    servicesReg = serverType == ServerType.Production ? NEONPRODURL_REG_NAME : NEONSTAGINGURL_REG_NAME; 
                    break;
                case ServiceType.Nitrogen:
                    servicesReg = serverType == ServerType.Production ? NITROGENPRODURL_REG_NAME: NITROGENSTAGINGURL_REG_NAME;
                    break;
                // Unreachable for the three defined services; kept so servicesReg is always set
                // before use.
                default:
                    return string.Empty;
            }

            string url = string.Empty;
            Regkey regKey = null;
            try
            {
                var productRootKey = HostApplicationServices.Current.MachineRegistryProductRootKey;
                // Drops the text after the last colon, so "A\B:C" becomes "A\B"; with no colon, or
                // one at the start, the key is used as is.
                int idx = productRootKey.LastIndexOf(':');
                if (idx > 0) productRootKey = productRootKey.Substring(0, idx);

                if (productRootKey != null)
                {
                    // Opened for reading only; if the subkey is absent, regKey is null and the
                    // method returns empty.
                    regKey = Autodesk.AutoCAD.Runtime.Registry.LocalMachine.OpenSubKey(productRootKey + SERVICE_URL_REG_KEY, RegistryKeyPermissionCheck.ReadSubTree, RegistryRights.ExecuteKey);

                    if (regKey != null)
                    {
                        // A value stored as a non-string type makes this cast throw, and the catch
                        // below turns that into an empty result.
                        url = (string)regKey.GetValue(servicesReg);
                        if (!string.IsNullOrEmpty(url))
                            return url;
                    }
                }
            }
            catch (System.Exception)
            { }
            // Reached on every failure path, so callers test for empty rather than catching
            // exceptions.
            return string.Empty;
        }
    }
}
