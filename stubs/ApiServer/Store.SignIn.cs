namespace ApiServer;

/// <summary>
/// Stands in for the SMS and e-mail gateway of the common server: the authentication codes sent to
/// a phone number or an e-mail address. Nothing is sent; each code is printed in the server's log
/// ("[sms] 09012345678 code 123456") for a person to type, and kept here for a test to read.
/// </summary>
public partial class Store
{
    /// <summary>
    /// Wrong codes in a row after which an address is locked (resultStatus "2").
    /// </summary>
    public const int AuthCodeAttemptLimit = 5;

    /// <summary>
    /// How long a code can be used, and how long a locked address stays locked.
    /// </summary>
    public static readonly TimeSpan AuthCodeLifetime = TimeSpan.FromMinutes(30);

    /// <summary>
    /// The last code sent to each phone number or e-mail address.
    /// </summary>
    public Dictionary<string, AuthCode> AuthCodes { get; } = new();

    /// <summary>
    /// Sends a new six-digit code to the address, unless the address is locked (null then).
    /// </summary>
    public AuthCode NewAuthCode(string address)
    {
        lock (Lock)
        {
            if (AuthCodes.TryGetValue(address, out var last) && last.Locked)
            {
                return null;
            }
            var code = new AuthCode
            {
                Code = System.Security.Cryptography.RandomNumberGenerator.GetInt32(1000000).ToString("D6"),
                Expires = DateTime.Now + AuthCodeLifetime
            };
            AuthCodes[address] = code;
            Console.WriteLine($"[{(address.Contains('@') ? "mail" : "sms")}] {address} code {code.Code}");
            return code;
        }
    }

    /// <summary>
    /// Checks a typed code: "1" valid, "0" invalid (wrong, expired or none sent), "2" locked. A
    /// wrong code counts towards the lock; a valid one stays usable until UseAuthCode.
    /// </summary>
    public string CheckAuthCode(string address, string typed)
    {
        lock (Lock)
        {
            if (string.IsNullOrEmpty(address) || !AuthCodes.TryGetValue(address, out var code) || DateTime.Now > code.Expires)
            {
                return "0";
            }
            if (code.Locked)
            {
                return "2";
            }
            if (code.Code != typed)
            {
                code.FailedTries++;
                if (code.FailedTries >= AuthCodeAttemptLimit)
                {
                    // The lock lasts as long as a code would.
                    code.Expires = DateTime.Now + AuthCodeLifetime;
                    return "2";
                }
                return "0";
            }
            return "1";
        }
    }

    /// <summary>
    /// True when the typed code is valid; it is used up then, so it sets a password only once.
    /// </summary>
    public bool UseAuthCode(string address, string typed)
    {
        lock (Lock)
        {
            if (CheckAuthCode(address, typed) != "1")
            {
                return false;
            }
            AuthCodes.Remove(address);
            return true;
        }
    }
}

public class AuthCode
{
    public string Code { get; set; }
    public DateTime Expires { get; set; }
    public int FailedTries { get; set; }
    /// <summary>
    /// Too many wrong tries; the lock ends when Expires passes.
    /// </summary>
    public bool Locked => FailedTries >= Store.AuthCodeAttemptLimit && DateTime.Now <= Expires;
}
