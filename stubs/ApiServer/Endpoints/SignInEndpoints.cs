namespace ApiServer;

/// <summary>
/// The common server's authentication codes and passwords: shortmessage/registInfo sends a code by
/// SMS (telephoneNumber) or e-mail (mailAddress), shortmessage/checkInfo checks a typed code
/// without using it up, password/registInfo sets a forgotten password with the e-mailed code and
/// password/updateInfo changes the signed-in parent's password.
/// </summary>
public static class SignInEndpoints
{
    public static void Map(RouteGroupBuilder common, Store store)
    {
        common.MapPost("/shortmessage/registInfo", async (HttpRequest request) =>
        {
            var body = await Envelope.ReadBody(request);
            string phone = (string)body?["telephoneNumber"], email = (string)body?["mailAddress"];
            if (!string.IsNullOrEmpty(phone))
            {
                // A number can be registered (or changed to) only once.
                if (!IsMobileNumber(phone) || store.AccountByPhone(phone) != null)
                {
                    return Status("0");
                }
                return Status(store.NewAuthCode(phone) == null ? "2" : "1");
            }
            if (string.IsNullOrEmpty(email) || !System.Net.Mail.MailAddress.TryCreate(email, out _))
            {
                return Status("0");
            }
            return Status(store.NewAuthCode(email) == null ? "2" : "1");
        });

        common.MapPost("/shortmessage/checkInfo", async (HttpRequest request) =>
        {
            var body = await Envelope.ReadBody(request);
            var address = (string)body?["telephoneNumber"] ?? (string)body?["mailAddress"];
            return Status(store.CheckAuthCode(address, (string)body?["authenticationCode"]));
        });

        common.MapPost("/password/registInfo", async (HttpRequest request) =>
        {
            var body = await Envelope.ReadBody(request);
            string phone = (string)body?["telephoneNumber"], email = (string)body?["mailAddress"], password = (string)body?["password"];
            lock (store.Lock)
            {
                // The code was sent to the e-mail address of the account that has this phone number.
                var account = store.AccountByPhone(phone);
                if (account == null || string.IsNullOrEmpty(email) || account.Email != email || string.IsNullOrEmpty(password))
                {
                    return Envelope.Error(Envelope.Abnormal, "E_ID1004_0001", "telephoneNumber or mailAddress");
                }
                if (!store.UseAuthCode(email, (string)body["authenticationCode"]))
                {
                    return Envelope.Error(Envelope.Abnormal, "E_ID1004_0002", "authenticationCode");
                }
                account.Password = password;
                account.FailedSignIns = 0;
                return Envelope.Ok(null);
            }
        });

        common.MapPost("/password/updateInfo", async (HttpRequest request) =>
        {
            var (account, refusal) = store.Authorize(request);
            if (refusal != null)
            {
                return refusal;
            }
            var password = (string)(await Envelope.ReadBody(request))?["password"];
            if (string.IsNullOrEmpty(password))
            {
                return Envelope.Error(Envelope.Abnormal, "E_ID1004_0001", "password");
            }
            lock (store.Lock)
            {
                account.Password = password;
            }
            return Envelope.Ok(null);
        });
    }

    /// <summary>
    /// A mobile number as the app checks it: 070, 080 or 090 and eight digits.
    /// </summary>
    public static bool IsMobileNumber(string phone) => System.Text.RegularExpressions.Regex.IsMatch(phone, "^0[789]0[0-9]{8}$");

    private static IResult Status(string resultStatus) => Envelope.Ok(new { resultStatus });
}
