// Stand-in for the CAD host's web sign-in (Autodesk.AutoCAD.Internal.WSUtils): signing in asks for
// a user name on the command line (an empty answer cancels) and keeps it for the session; requests
// to the web services are signed with OAuth 1.0 (HMAC-SHA1) for that user. The server is production.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.AutoCAD.Internal
{
    public static class WSUtils
    {
        public enum Server { Staging, Production }

        private static string userName;

        public static Server GetServer() => Server.Production;

        public static bool IsLoggedIn() => userName != null;

        public static string GetLoginUserName() => userName;

        /// Signs in unless already signed in; true when a user is signed in afterwards.
        public static bool Login()
        {
            if (IsLoggedIn())
                return true;
            Document doc = Application.DocumentManager.MdiActiveDocument;
            if (doc == null)
                return false;
            PromptResult result = doc.Editor.GetString(new PromptStringOptions("\nSign in, user name: "));
            if (result.Status == PromptStatus.OK)
                userName = result.StringResult;
            return IsLoggedIn();
        }

        /// Returns the query string that carries the given parameters and the OAuth ones, the
        /// signature last. The signature covers the method, the address without its query, and
        /// every parameter of the address's query, the given ones and the OAuth ones, sorted.
        public static string SignRequest(string url, WebServiceRequestParam[] parameters, HttpMethod method,
            WebServiceRequestParsingMode mode, string consumerKey, string consumerSecret)
        {
            var uri = new Uri(url);
            var signed = new List<KeyValuePair<string, string>>();
            foreach (string pair in uri.Query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] nameValue = pair.Split(new[] { '=' }, 2);
                signed.Add(new KeyValuePair<string, string>(Uri.UnescapeDataString(nameValue[0]),
                    nameValue.Length > 1 ? Uri.UnescapeDataString(nameValue[1]) : ""));
            }
            var query = (parameters ?? new WebServiceRequestParam[0])
                .Select(p => new KeyValuePair<string, string>(p.Name, p.Value)).ToList();
            query.Add(new KeyValuePair<string, string>("oauth_consumer_key", consumerKey ?? ""));
            query.Add(new KeyValuePair<string, string>("oauth_nonce", Guid.NewGuid().ToString("N")));
            query.Add(new KeyValuePair<string, string>("oauth_signature_method", "HMAC-SHA1"));
            query.Add(new KeyValuePair<string, string>("oauth_timestamp",
                ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString()));
            if (userName != null)
                query.Add(new KeyValuePair<string, string>("oauth_token", userName));
            query.Add(new KeyValuePair<string, string>("oauth_version", "1.0"));
            signed.AddRange(query);

            string normalized = string.Join("&", signed
                .Select(p => Encode(p.Key) + "=" + Encode(p.Value))
                .OrderBy(p => p, StringComparer.Ordinal));
            string baseString = method.ToString().ToUpperInvariant() + "&"
                + Encode(uri.GetLeftPart(UriPartial.Path)) + "&" + Encode(normalized);
            using (var hmac = new HMACSHA1(Encoding.ASCII.GetBytes(Encode(consumerSecret ?? "") + "&")))
            {
                string signature = Convert.ToBase64String(hmac.ComputeHash(Encoding.ASCII.GetBytes(baseString)));
                query.Add(new KeyValuePair<string, string>("oauth_signature", signature));
            }
            return string.Join("&", query.Select(p => Encode(p.Key) + "=" + Encode(p.Value)));
        }

        /// Percent-encoding as OAuth 1.0 asks: all but letters, digits and -._~ .
        private static string Encode(string text)
        {
            var encoded = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(text))
            {
                char c = (char)b;
                if ((c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || "-._~".IndexOf(c) >= 0)
                    encoded.Append(c);
                else
                    encoded.Append('%').Append(b.ToString("X2"));
            }
            return encoded.ToString();
        }
    }
}
