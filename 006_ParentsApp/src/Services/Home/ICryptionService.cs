/*
 * Contract for turning plain text into cipher text and back, string to string.
 */
namespace ParentsApp.Services.Home;

public interface ICryptionService
{
    string Encrypt(string plainText);

    string Decrypt(string cipherText);
}
