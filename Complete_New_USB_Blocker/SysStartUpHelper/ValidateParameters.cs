using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web.Script.Serialization;

namespace SysStartUpHelper
{
    /// <summary>
    /// The launch checks of Main: the licence token and the trial file.
    /// </summary>
    public static class ValidateParameters
    {
        /// <summary>
        /// Checks an HS256 JSON Web Token against the key (and its expiry where it has one) and
        /// returns the licence type its "LicenseType" claim carries, or string.Empty where it carries none. Any token
        /// that fails throws.
        /// </summary>
        public static string ValidateJwtToken(string token, string key)
        {
            string[] parts = token.Split('.');
            if (parts.Length != 3)
            {
                throw new ArgumentException("The token is malformed.");
            }
            var serializer = new JavaScriptSerializer();
            var header = serializer.Deserialize<Dictionary<string, object>>(Encoding.UTF8.GetString(FromBase64Url(parts[0])));
            if (!header.TryGetValue("alg", out object alg) || (alg as string) != "HS256")
            {
                throw new ArgumentException("The token is not signed with HS256.");
            }
            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(key)))
            {
                byte[] expected = hmac.ComputeHash(Encoding.ASCII.GetBytes(parts[0] + "." + parts[1]));
                byte[] signature = FromBase64Url(parts[2]);
                int difference = expected.Length ^ signature.Length;
                for (int i = 0; i < expected.Length && i < signature.Length; i++)
                {
                    difference |= expected[i] ^ signature[i];
                }
                if (difference != 0)
                {
                    throw new ArgumentException("The token's signature is invalid.");
                }
            }
            var claims = serializer.Deserialize<Dictionary<string, object>>(Encoding.UTF8.GetString(FromBase64Url(parts[1])));
            if (claims.TryGetValue("exp", out object exp) && DateTimeOffset.UtcNow.ToUnixTimeSeconds() >= Convert.ToInt64(exp))
            {
                throw new ArgumentException("The token has expired.");
            }
            return claims.TryGetValue("LicenseType", out object licenseType) ? Convert.ToString(licenseType) : string.Empty;
        }

        /// <summary>
        /// Deletes the trial file where it exists.
        /// </summary>
        public static void DeletePCFFile(string path)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        private static byte[] FromBase64Url(string text)
        {
            string base64 = text.Replace('-', '+').Replace('_', '/');
            return Convert.FromBase64String(base64.PadRight(base64.Length + (4 - base64.Length % 4) % 4, '='));
        }
    }
}
