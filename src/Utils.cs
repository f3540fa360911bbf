/*
 * Holds the console helpers: a coloured banner and a pair of AES-CBC string transforms that
 * Program calls one after the other. Encrypt turns text into Base64 of a fresh IV followed by the
 * ciphertext, and Decrypt takes that exact layout apart again. Both must therefore keep the same
 * key constant, block size, mode, padding and UTF-16 text encoding.
 */
using System;
using Colorful;
using System.Drawing;
using System.Text;
using System.Security.Cryptography;

namespace ConsoleApp1
{
    class Utils
    {
        // Initialization vector; its size in bytes must equal the block size / 8.
        private const string AesIV256 = @"PLACEHOLDER_IV16";

        // The 256-bit encryption key.
        private const string AesKey256 = @"PLACEHOLDER_KEY_32_BYTES_LONG___";

        public static void PrintLogo()
        {
            Colorful.Console.WriteLine();

            string[] logo = {
"\t  ▄▄▄     ▓█████  ██████",
"\t ▒████▄   ▓█   ▀▒██    ▒",
"\t ▒██  ▀█▄ ▒███  ░ ▓██▄",
"\t ░██▄▄▄▄██▒▓█  ▄  ▒   ██▒",
"\t  ▓█   ▓██░▒████▒██████▒▒",
"\t   ▒▒   ▓▒█░░ ▒░ ▒ ▒▓▒ ▒ ░",
"\t     ░   ▒▒  ░ ░  ░ ░▒  ░",
"\t    ░   ▒     ░  ░  ░  ░", };

            // Red stays fixed while green and blue rise by 8 per line; over the 8 lines green goes
            // from 20 to 76 and blue from 60 to 116, staying under 255.
            int R = 220;
            int G = 20;
            int B = 60;

            for (int i = 0; i < logo.Length; i++)
            {
                Colorful.Console.WriteLine(logo[i], Color.FromArgb(R, G, B));
                G += 8;
                B += 8;
            }

            Colorful.Console.WriteLine();
        }

        public static string Encrypt(string text)
        {
            using (var aes = new AesCryptoServiceProvider())
            {
                aes.BlockSize = 128;
                aes.KeySize = 256;
                // A new random IV on each call means encrypting the same text twice gives
                // different output; it must be generated before aes.IV is read below.
                aes.GenerateIV();
                // Setting Key sizes the key from its byte length, so the constant's UTF-8 bytes
                // must be 16, 24 or 32 long or the setter throws.
                aes.Key = Encoding.UTF8.GetBytes(AesKey256);
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;

                // UTF-16 bytes, two per character here; a null text makes GetBytes throw
                // ArgumentNullException. Example: "ab" gives 4 bytes, PKCS7 pads them to one
                // 16-byte block, and with the 16-byte IV the 32 bytes become 44 Base64 characters.
                var src = Encoding.Unicode.GetBytes(text);

                // Create encryptor
                using (ICryptoTransform encrypt = aes.CreateEncryptor())
                {
                    byte[] dest = encrypt.TransformFinalBlock(src, 0, src.Length);

                    // Prepend the IV so the ciphertext can be decrypted later
                    byte[] iv = aes.IV;
                    byte[] output = new byte[iv.Length + dest.Length];
                    Buffer.BlockCopy(iv, 0, output, 0, iv.Length);
                    Buffer.BlockCopy(dest, 0, output, iv.Length, dest.Length);

                    // Convert encrypted data into a base64-encoded string
                    return Convert.ToBase64String(output);
                }
            }
        }

        public static string Decrypt(string text)
        {
            using (var aes = new AesCryptoServiceProvider())
            {
                aes.BlockSize = 128;
                aes.KeySize = 256;
                aes.Key = Encoding.UTF8.GetBytes(AesKey256);
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;

                // Throws FormatException if text is not valid Base64.
                var src = Convert.FromBase64String(text);

                // 128 / 8 = 16, the IV length that Encrypt put in front.
                int ivLength = aes.BlockSize / 8;
                // Input of one block or less cannot hold both an IV and ciphertext.
                if (src.Length <= ivLength)
                    throw new CryptographicException("Encrypted data is too short.");

                byte[] iv = new byte[ivLength];
                Buffer.BlockCopy(src, 0, iv, 0, ivLength);
                aes.IV = iv;

                // Decrypt the bytes to a string.
                using (ICryptoTransform decrypt = aes.CreateDecryptor())
                {
                    // Only the bytes after the IV are ciphertext; a length that is not a multiple
                    // of 16, or padding that fails to check out under this key, makes this throw
                    // CryptographicException.
                    byte[] dest = decrypt.TransformFinalBlock(src, ivLength, src.Length - ivLength);

                    // Uses the same UTF-16 encoding as Encrypt, which is what restores the
                    // original string.
                    return Encoding.Unicode.GetString(dest);
                }
            }
        }
    }
}
