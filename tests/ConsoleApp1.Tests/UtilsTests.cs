/*
 * Checks that Utils.Encrypt and Decrypt round-trip text, that each encryption differs, and that
 * malformed input throws.
 */
using System;
using System.Security.Cryptography;
using Xunit;

namespace ConsoleApp1.Tests
{
    public class UtilsTests
    {
        [Fact]
        public void EncryptThenDecryptGivesTheTextBack()
        {
            Assert.Equal("héllo wörld € 日本", Utils.Decrypt(Utils.Encrypt("héllo wörld € 日本")));
            Assert.Equal("", Utils.Decrypt(Utils.Encrypt("")));
        }

        [Fact]
        public void EachEncryptionTakesAFreshIV()
        {
            string first = Utils.Encrypt("ab");
            string second = Utils.Encrypt("ab");

            // 44 characters of base64 are 32 bytes: a 16-byte IV plus the two bytes of "ab" padded
            // to one 16-byte block.
            Assert.Equal(44, first.Length);
            // The same text encrypting to two different strings shows that the IV changes on each
            // call.
            Assert.NotEqual(first, second);
            Assert.Equal("ab", Utils.Decrypt(first));
            Assert.Equal("ab", Utils.Decrypt(second));
        }

        [Fact]
        public void DecryptRefusesWhatEncryptCannotHaveMade()
        {
            Assert.Throws<FormatException>(() => Utils.Decrypt("not base64!"));
            // An IV with no ciphertext: one block, the most that is still too short.
            Assert.Throws<CryptographicException>(() => Utils.Decrypt(Convert.ToBase64String(new byte[16])));
        }
    }
}
