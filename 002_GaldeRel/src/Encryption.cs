/*
 * Encrypts and decrypts strings with Rijndael using a caller-supplied key and IV, carrying the
 * ciphertext as Base64 text. As an XPO ValueConverter it stores a string property encrypted and
 * reads it back decrypted. The same key and IV must be used on both sides.
 */
using System.Text;
using System.Security.Cryptography;
using System.IO;
using DevExpress.Xpo.Metadata;
using System;

public class Encryption : ValueConverter
{
    //Key - Replace with your values.
    private byte[] mKey = new byte[32];

    //Can be and Should be random but does not have to be.  Recommended to be 16 ASCII characters.
    private byte[] mIV = new byte[16];

    public Encryption()
    {
    }

    /// <summary>
    /// Keeps the caller's arrays themselves rather than copies, so later changes to those arrays
    /// affect this instance.
    /// </summary>
    public Encryption(Byte[] Key, Byte[] IV)
    {
        mKey = Key;
        mIV = IV;
    }

    public Byte[] Key
    {
        get { return mKey; }
    }

    public Byte[] IV
    {
        get { return mIV; }
    }

    #region ValueConverter Members

    /// <summary>
    /// The "as" cast turns a non-string value into null, which Encrypt stores as an empty string,
    /// just like null or empty text.
    /// </summary>
    public override object ConvertToStorageType(object value)
    {
        return Encrypt(value as string);
    }

    public override object ConvertFromStorageType(object value)
    {
        return Decrypt(value as string);
    }

    #endregion

    public string Encrypt(string value)
    {
        return Encrypt(mKey, mIV, value);
    }

    public string Decrypt(string value)
    {
        return Decrypt(mKey, mIV, value);
    }

    /// <summary>
    /// UTF-8 bytes are encrypted with RijndaelManaged's default CBC mode and PKCS7 padding, giving
    /// whole 16-byte blocks. For example, a 5-character ASCII string becomes 16 bytes, which is 24
    /// Base64 characters.
    /// </summary>
    public static string Encrypt(Byte[] Key, Byte[] IV, string value)
    {
        if (string.IsNullOrEmpty(value) || value == null) return "";
        UTF8Encoding textConverter = new UTF8Encoding();
        byte[] outputBuffer = null;
        byte[] valueBuffer = null;
        RijndaelManaged rijndael = new RijndaelManaged();
        rijndael.Key = Key;
        rijndael.IV = IV;
        ICryptoTransform transform = rijndael.CreateEncryptor(rijndael.Key, rijndael.IV);
        MemoryStream memStreamEncryptedData = new MemoryStream();
        CryptoStream encryptStream =
        new CryptoStream(memStreamEncryptedData, transform, CryptoStreamMode.Write);
        valueBuffer = textConverter.GetBytes(value);
        encryptStream.Write(valueBuffer, 0, valueBuffer.Length);
        encryptStream.FlushFinalBlock();
        outputBuffer = memStreamEncryptedData.ToArray();
        return Convert.ToBase64String(outputBuffer);
    }

    public static string Decrypt(Byte[] Key, Byte[] IV, string value)
    {
        if (string.IsNullOrEmpty(value) || value == null) return "";

        RijndaelManaged rijndael = new RijndaelManaged();
        rijndael.Key = Key;
        rijndael.IV = IV;
        ICryptoTransform transform = rijndael.CreateDecryptor(rijndael.Key, rijndael.IV);
        UTF8Encoding textConverter = new UTF8Encoding();
        byte[] encryptedBuffer = Convert.FromBase64String(value);
        // The buffer is one byte longer than the ciphertext, and bytes that Read leaves unfilled
        // stay zero. Those zeros decode as '\0' and are trimmed below. For example, a 5-byte
        // plaintext in 16 encrypted bytes leaves 12 trailing zeros.
        byte[] outputBuffer = new byte[encryptedBuffer.Length + 1];
        MemoryStream memStreamEncryptedData = new MemoryStream(encryptedBuffer);
        CryptoStream encryptStream =
        new CryptoStream(memStreamEncryptedData, transform, CryptoStreamMode.Read);
        encryptStream.Read(outputBuffer, 0, outputBuffer.Length);
        string decryptedValue = textConverter.GetString(outputBuffer);

        // Remove Trailing Characters
        return decryptedValue.Trim('\0');
    }

    public override Type StorageType
    {
        get { return typeof(string); }
    }

}
