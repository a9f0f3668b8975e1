/*
 * Encrypts and decrypts with Rijndael, using either a key and IV held by an instance or ones
 * passed to the static overloads. Strings are turned into ASCII bytes, encrypted and returned as
 * Base64 text. Byte arrays are encrypted and returned as a stream that holds the Base64 text, and
 * decryption reverses the string path. Each call builds a new RijndaelManaged with default
 * settings (CBC mode, PKCS7 padding, 128-bit block), so both directions must use the same key and
 * IV.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace GaldeRel.Utils
{
    public class Encryption
    {
        private byte[] mKey;
        private byte[] mIV;

        /// <summary>
        /// The array sizes match a 256-bit key and a 128-bit block IV.
        /// </summary>
        public Encryption()
        {
            // Placeholder key material; supply the real 32-byte key and 16-byte IV.
            mKey = new byte[32];
            mIV = new byte[16];
        }

        /// <summary>
        /// The arrays are kept by reference. Their lengths are checked only when a cipher call
        /// assigns them, and that assignment throws for sizes Rijndael does not accept.
        /// </summary>
        public Encryption(byte[] Key, byte[] IV)
        {
            mKey = Key;
            mIV = IV;
        }

        public byte[] Key
        {
            get { return mKey; }
        }
        public byte[] IV
        {
            get { return mIV; }
        }
        public string Encrypt(string value)
        {
            return Encrypt(mKey, mIV, value);
        }
        public MemoryStream Encrypt(byte[] value)
        {
            return Encrypt(mKey, mIV, value);
        }
        public string Decrypt(string value)
        {
            return Decrypt(mKey, mIV, value);
        }
        public static string Encrypt(byte[] Key, byte[] IV, string value)
        {
            // Null or empty input yields an empty string rather than ciphertext.
            if (string.IsNullOrEmpty(value) || value == null) { return ""; }

            // ASCII encoding turns every non-ASCII character into '?', so such characters do not
            // survive a round trip.
            System.Text.ASCIIEncoding AE = new System.Text.ASCIIEncoding();
            byte[] bytes = null;

            RijndaelManaged RijndaelCipher = new RijndaelManaged();
            RijndaelCipher.Key = Key;
            RijndaelCipher.IV = IV;            

            ICryptoTransform Encryptor = RijndaelCipher.CreateEncryptor(RijndaelCipher.Key, RijndaelCipher.IV);

            using (MemoryStream ObjMemoryStream = new MemoryStream())
            {
                CryptoStream ObjCryptoStream = new CryptoStream(ObjMemoryStream,
                    Encryptor, CryptoStreamMode.Write);
                bytes = AE.GetBytes(value);
                ObjCryptoStream.Write(bytes, 0, bytes.Length);
                // FlushFinalBlock writes the padded last block, which ToArray would otherwise
                // miss. For example, 5 input bytes pad to one 16-byte block, which encodes to 24
                // Base64 characters.
                ObjCryptoStream.FlushFinalBlock();

                byte[] CipherText = ObjMemoryStream.ToArray();

                string EncryptedValue = Convert.ToBase64String(CipherText);

                return EncryptedValue;
            }
        }

        public static MemoryStream Encrypt(byte[] Key, byte[] IV, byte[] value)
        {
            // Returns null, not an empty stream, when the input is null or empty.
            if (value == null || value.Length == 0) { return null; }


            System.Text.ASCIIEncoding AE = new System.Text.ASCIIEncoding();

            RijndaelManaged RijndaelCipher = new RijndaelManaged();
            RijndaelCipher.Key = Key;
            RijndaelCipher.IV = IV;

            ICryptoTransform Encryptor = RijndaelCipher.CreateEncryptor(RijndaelCipher.Key, RijndaelCipher.IV);

            using (MemoryStream ObjMemoryStream = new MemoryStream())
            {
                CryptoStream ObjCryptoStream = new CryptoStream(ObjMemoryStream,
                    Encryptor, CryptoStreamMode.Write);

                ObjCryptoStream.Write(value, 0, value.Length);
                ObjCryptoStream.FlushFinalBlock();

                byte[] CipherText = ObjMemoryStream.ToArray();

                string EncryptedValue = Convert.ToBase64String(CipherText);

                // This separate stream outlives the using block; the caller owns it and must
                // dispose it.
                MemoryStream FinalizationStream = new MemoryStream();
                StreamWriter FinalizationWriter = new StreamWriter(FinalizationStream);

                FinalizationWriter.Write(EncryptedValue);
                FinalizationWriter.Flush();

                // Rewinding makes the caller's first read start at the first Base64 character.
                FinalizationStream.Position = 0;

                return FinalizationStream;
            }
        }

        public static string Decrypt(byte[] Key, byte[] IV, string value)
        {
            if (string.IsNullOrEmpty(value) || value == null) { return ""; }

            RijndaelManaged RijndaelCipher = new RijndaelManaged();
            RijndaelCipher.Key = Key;
            RijndaelCipher.IV = IV;

            ICryptoTransform Decryptor = RijndaelCipher.CreateDecryptor(RijndaelCipher.Key, RijndaelCipher.IV);
            System.Text.ASCIIEncoding AE = new System.Text.ASCIIEncoding();

            byte[] CipherText = Convert.FromBase64String(value);
            // One byte more than the ciphertext is enough because padding makes the plaintext
            // shorter, and unfilled bytes stay zero. For example, 24 Base64 characters give 16
            // ciphertext bytes and a 17-byte buffer, which receives 5 plaintext bytes followed by
            // 12 zeros.
            byte[] decryptedText = new byte[CipherText.Length + 1];


            using (MemoryStream Ms = new MemoryStream(CipherText))
            {
                CryptoStream cs = new CryptoStream(Ms, Decryptor, CryptoStreamMode.Read);
                cs.Read(decryptedText, 0, decryptedText.Length);
            }


            string s = AE.GetString(decryptedText);
            // Trim removes the zero bytes at both ends. TrimStart then drops every leading '?',
            // including any that were part of the original text.
            return s.Trim('\0').TrimStart('?');
        }



    }
}
