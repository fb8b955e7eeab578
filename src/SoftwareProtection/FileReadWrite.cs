using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SoftwareProtection
{
    /// <summary>
    /// Reads and writes the licence, free-edition and trial files, encrypted with the TripleDES key
    /// that the host program sets through LicenseInfo.TripleDESKey.
    /// </summary>
    internal static class FileReadWrite
    {
        public static byte[] key;

        private static TripleDES CreateCipher()
        {
            TripleDES des = TripleDES.Create();
            des.Key = key;
            des.Mode = CipherMode.ECB;
            des.Padding = PaddingMode.PKCS7;
            return des;
        }

        /// <summary>
        /// Writes the text encrypted, replacing an existing (hidden) file.
        /// </summary>
        public static void WriteFile(string path, string text)
        {
            if (File.Exists(path))
                File.SetAttributes(path, FileAttributes.Normal);
            byte[] data = Encoding.UTF8.GetBytes(text ?? string.Empty);
            using (TripleDES des = CreateCipher())
                File.WriteAllBytes(path, des.CreateEncryptor().TransformFinalBlock(data, 0, data.Length));
        }

        /// <summary>
        /// Returns the decrypted text, or an empty string when the file does not exist.
        /// </summary>
        public static string ReadFile(string path)
        {
            if (!File.Exists(path))
                return string.Empty;
            byte[] data = File.ReadAllBytes(path);
            using (TripleDES des = CreateCipher())
                return Encoding.UTF8.GetString(des.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
        }

        public static void DeleteFile(string path)
        {
            if (File.Exists(path))
            {
                File.SetAttributes(path, FileAttributes.Normal);
                File.Delete(path);
            }
        }
    }
}
