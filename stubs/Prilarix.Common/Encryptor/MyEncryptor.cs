// Stand-in for Prilarix.Common.Encryptor.MyEncryptor (encrypts the session and user arguments
// that a workbench hands to the programs): AES-CBC with a key derived on this machine's side
// (Local), Base64 text; MyEncryption and MyDecryption are each other's inverse.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Prilarix.Common.Encryptor
{
    public class MyEncryptor
    {
        public static readonly MyEncryptor Local = new MyEncryptor("Prilarix.Local");

        private readonly byte[] key;

        public MyEncryptor(string secret)
        {
            key = SHA256.HashData(Encoding.UTF8.GetBytes(secret));
        }

        public string MyEncryption(string text)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                aes.GenerateIV();
                byte[] plain = Encoding.UTF8.GetBytes(text ?? "");
                byte[] cipher = aes.EncryptCbc(plain, aes.IV);
                byte[] all = new byte[aes.IV.Length + cipher.Length];
                Buffer.BlockCopy(aes.IV, 0, all, 0, aes.IV.Length);
                Buffer.BlockCopy(cipher, 0, all, aes.IV.Length, cipher.Length);
                return Convert.ToBase64String(all);
            }
        }

        public string MyDecryption(string text)
        {
            byte[] all = Convert.FromBase64String(text);
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                byte[] iv = new byte[16];
                Buffer.BlockCopy(all, 0, iv, 0, 16);
                byte[] cipher = new byte[all.Length - 16];
                Buffer.BlockCopy(all, 16, cipher, 0, cipher.Length);
                return Encoding.UTF8.GetString(aes.DecryptCbc(cipher, iv));
            }
        }
    }
}
