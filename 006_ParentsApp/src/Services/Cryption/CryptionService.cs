using System.Security.Cryptography;
using System.Text;
using ParentsApp.Common;
using ParentsApp.Services.Home;

namespace ParentsApp.Services.Cryption
{
    public class CryptionService : ICryptionService
    {
        private readonly string AES_IV = App.AppConfigs.CryptionAesIv;
        private readonly string AES_Key = App.AppConfigs.CryptionAesKey;

        public string Encrypt(string plainText)
        {
            using (Aes aes = Aes.Create())
            {
                // Set AES algorithm properties
                aes.BlockSize = Const.CRYPTION_BLOCK_SISE;
                aes.KeySize = Const.CRYPTION_KEY_SIZE;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                aes.IV = Encoding.UTF8.GetBytes(AES_IV);
                aes.Key = Encoding.UTF8.GetBytes(AES_Key);

                // Create an encryptor and a memory stream
                ICryptoTransform encryptor = aes.CreateEncryptor(aes.Key, aes.IV);
                byte[] encryptedBytes;

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    // Create a crypto stream to perform encryption
                    using (CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                    using (StreamWriter streamWriter = new StreamWriter(cryptoStream))
                    {
                        // Encrypt the plain text
                        streamWriter.Write(plainText);
                    }

                    // Get the encrypted bytes
                    encryptedBytes = memoryStream.ToArray();
                }

                // Return the encrypted bytes as a base64 encoded string
                return Convert.ToBase64String(encryptedBytes);
            }
        }
        public string Decrypt(string cipherText)
        {
            using (Aes aes = Aes.Create())
            {
                // Set AES algorithm properties
                aes.BlockSize = Const.CRYPTION_BLOCK_SISE;
                aes.KeySize = Const.CRYPTION_KEY_SIZE;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                aes.IV = Encoding.UTF8.GetBytes(AES_IV);
                aes.Key = Encoding.UTF8.GetBytes(AES_Key);

                // Create a decryptor and a memory stream
                ICryptoTransform decryptor = aes.CreateDecryptor(aes.Key, aes.IV);
                string plainText = string.Empty;

                using (MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(cipherText)))
                {
                    // Create a crypto stream to perform decryption
                    using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                    using (StreamReader streamReader = new StreamReader(cryptoStream))
                    {
                        // Decrypt the cipher text
                        plainText = streamReader.ReadToEnd();
                    }
                }

                // Return the decrypted plain text
                return plainText;
            }
        }
    }
}
