// Stand-in for the vendor's member-data encryption library (the namespace that importBll's last using
// names), which no package registry serves. It holds only the members that importBll calls, written
// from those callers: it really encrypts, with its own scheme (AES-256-CBC keyed from the user and
// password handed to InitPosApi_ESXN, fixed IV so one text always gives one cipher, as Base64 text),
// not the vendor's, so what it writes is readable only through it. Before InitPosApi_ESXN is called it
// uses the key that an empty user and password would give.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Sixun.CloudyVipEncryptLib
{
    public static class IssO2OApi
    {
        private static byte[] key = MakeKey("", "");

        public static void InitPosApi_ESXN(string server, string dbName, Func<string, object> excuteSingle, Action<string> writeLog,
            string user, string password)
        {
            key = MakeKey(user, password);
        }

        private static byte[] MakeKey(string user, string password)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return sha.ComputeHash(Encoding.UTF8.GetBytes(user + "\n" + password));
            }
        }

        public static string MoneyEncrypt(string money, bool isEncrypt)
        {
            return Transform(money, isEncrypt);
        }

        public static string PhoneEncrypt(string phone, bool isEncrypt)
        {
            return Transform(phone, isEncrypt);
        }

        private static string Transform(string text, bool isEncrypt)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                aes.IV = new byte[16];
                byte[] input = isEncrypt ? Encoding.UTF8.GetBytes(text) : Convert.FromBase64String(text);
                ICryptoTransform transform = isEncrypt ? aes.CreateEncryptor() : aes.CreateDecryptor();
                byte[] output = transform.TransformFinalBlock(input, 0, input.Length);
                return isEncrypt ? Convert.ToBase64String(output) : Encoding.UTF8.GetString(output);
            }
        }
    }
}
