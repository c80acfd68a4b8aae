namespace ParentsApp.Tests;

public static partial class Flows
{
    /// <summary>
    /// From the first page of account registration (FirstVerificationView): the phone number, the
    /// SMS code the server sent to it, the password twice; the new account is signed in then.
    /// </summary>
    public static void Register(Device device, string phone, string password)
    {
        device.Type("FirstVerification_PhoneInput", phone);
        device.Tap("FirstVerification_SendButton");
        TypeCode(device, device.Store.AuthCodes[phone].Code);
        device.Type("PasswordCreate_PasswordInput01", password);
        device.Type("PasswordCreate_PasswordInput02", password);
        device.Tap("PasswordCreate_RegisterButton");
    }

    /// <summary>
    /// Types a six-digit code into the six one-digit boxes of an SMS or e-mail code page.
    /// </summary>
    public static void TypeCode(Device device, string code)
    {
        for (var i = 0; i < code.Length; i++)
        {
            device.Send($"type {device.Number("(entry", i + 1)} {code[i]}");
        }
    }
}
