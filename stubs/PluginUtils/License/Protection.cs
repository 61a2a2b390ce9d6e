// Stand-in for the plug-in maker's licence-key check (IDSUtils.License.Protection). It can verify no
// key: every key is refused, and no key has a date.
using System;
using System.Security.Cryptography;
using System.Text;

namespace IDSUtils.License
{
    public class Protection
    {
        public bool verify(string licenseKey) => false;

        public bool verify(string licenseKey, string requiredMetaData) => false;

        /// No key is valid here, so none has an expiration date.
        public DateTime getExpirationDate(string licenseKey) => DateTime.MinValue;

        /// An identifier of this machine, made from its name.
        public string getMachineIdentifier()
        {
            using (var sha = SHA1.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName));
                return BitConverter.ToString(hash, 0, 8).Replace("-", "");
            }
        }
    }
}
