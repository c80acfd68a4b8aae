using System.Text.Json.Nodes;

namespace ApiServer;

/// <summary>
/// The app server's account registration, both with the phone number and the SMS code that was
/// sent to it: account/registInfo (phone, code, password) and accountmain/registInfo, which also
/// takes over what a guest set up in the app (the guest number with its check token, address,
/// interests and children).
/// </summary>
public static class RegistrationEndpoints
{
    /// <summary>
    /// The app's REGIST_CHECK_INVALID_ERROR_CODE: the phone number or the code is not accepted.
    /// </summary>
    public const string RegistCheckInvalid = "E_ID1003_0001";

    public static void Map(RouteGroupBuilder app, Store store)
    {
        app.MapPost("/account/registInfo", async (HttpRequest request) =>
        {
            var body = await Envelope.ReadBody(request);
            lock (store.Lock)
            {
                if (Refusal(store, body) is { } refusal)
                {
                    return refusal;
                }
                var account = store.NewAccount((string)body["telephoneNumber"], (string)body["password"]);
                return Envelope.Ok(new { guardianSeqNumber = account.GuardianSeqNumber });
            }
        });

        app.MapPost("/accountmain/registInfo", async (HttpRequest request) =>
        {
            var body = await Envelope.ReadBody(request);
            lock (store.Lock)
            {
                // A guest keeps its number when the check token issued with it comes along.
                var number = (string)body?["guardianSeqNumber"];
                store.Guests.TryGetValue(number ?? "", out var guest);
                if (guest != null && guest.CheckToken != (string)body["guardianSeqNumberCheckToken"])
                {
                    return Envelope.Error(Envelope.Abnormal, RegistCheckInvalid, "guardianSeqNumberCheckToken");
                }
                if (Refusal(store, body) is { } refusal)
                {
                    return refusal;
                }
                var account = store.NewAccount((string)body["telephoneNumber"], (string)body["password"], guest?.Number);
                store.Guests.Remove(account.GuardianSeqNumber);
                account.ApplicationKubun = guest?.ApplicationKubun ?? account.ApplicationKubun;
                store.SetAddress(account, (string)body["addressCode"]);
                account.Interests = (body["interestCodeList"] as JsonArray ?? []).Select(i => (string)i["interestCode"]).ToList();
                foreach (var child in body["childrenList"] as JsonArray ?? [])
                {
                    account.Children.Add(new Child
                    {
                        AplChildrenSeqNumber = (string)child["aplChildrenSeqNumber"],
                        ChildrenSeqNumber = store.NewChildNumber(),
                        NickName = (string)child["nickname"],
                        TargetGradeCode = (string)child["targetGradeCode"],
                        StyleCode = (string)child["styleCode"]
                    });
                }
                return Envelope.Ok(new
                {
                    guardianSeqNumber = account.GuardianSeqNumber,
                    childrenList = account.Children.Select(c => new { aplChildrenSeqNumber = c.AplChildrenSeqNumber, childrenSeqNumber = c.ChildrenSeqNumber })
                });
            }
        });
    }

    /// <summary>
    /// Null when a new account may be made: a free mobile number, a password and the valid SMS
    /// code for the number, which is used up then.
    /// </summary>
    private static IResult Refusal(Store store, JsonNode body)
    {
        var phone = (string)body?["telephoneNumber"];
        if (string.IsNullOrEmpty(phone) || !SignInEndpoints.IsMobileNumber(phone) || store.AccountByPhone(phone) != null
            || string.IsNullOrEmpty((string)body["password"]) || !store.UseAuthCode(phone, (string)body["authenticationCode"]))
        {
            return Envelope.Error(Envelope.Abnormal, RegistCheckInvalid, "telephoneNumber or authenticationCode");
        }
        return null;
    }
}
