/*
 * Tells whether two files hold the same bytes by hashing each with MD5 and comparing the digests.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace Autodesk.AutoCAD.ADMigrator
{
    public class FileUtil
    {
        /// <summary>
        /// True when both files have the same MD5 hash.
        /// </summary>
        public static bool isMd5Same(string file1, string file2)
        {
            // The digests are compared as Base64 text because == on two byte arrays compares
            // references, not contents.
            return Convert.ToBase64String(md5(file1)) == Convert.ToBase64String(md5(file2));
        }

        private static byte[] md5(string file)
        {
            // The hasher and the stream are both disposed once the hash is computed.
            using (MD5 md5 = MD5.Create())
            using (FileStream stream = File.OpenRead(file))
            {
                return md5.ComputeHash(stream);
            }
        }
    }
}
