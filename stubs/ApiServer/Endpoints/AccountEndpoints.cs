using System.Globalization;
using System.Text.Json.Nodes;

namespace ApiServer;

/// <summary>
/// The account settings of the app and common servers: changing the phone number with the code sent
/// to it (account/updateInfoV2), deleting the account (account/deleteInfo), checking and changing
/// the e-mail address with the code sent to it (mailaddress/checkInfo, mailaddress/updateInfoV2),
/// looking up a campaign code (noauth/mcampaigncode/getInfo) and sending an opinion or request
/// (feedback/registInfo, or noauth/feedback/registInfo for a guest).
/// </summary>
public static class AccountEndpoints
{
    /// <summary>
    /// Unknown campaign code, and a campaign code outside its period.
    /// </summary>
    public const string InvalidCampaignCode = "E_ID9032_0001";
    public const string OutOfTermCampaignCode = "E_ID9032_0002";

    /// <summary>
    /// A request whose input the server does not accept.
    /// </summary>
    public const string InputError = "E_INPUT_0001";

    public const int FeedbackMaxLength = 1000;

    public static void Map(RouteGroupBuilder app, Store store)
    {
        app.MapPost("/account/deleteInfo", (HttpRequest request) =>
        {
            var (account, refusal) = store.Authorize(request);
            if (refusal != null)
            {
                return refusal;
            }
            store.DeleteAccount(account);
            return Envelope.Ok(new { guardianSeqNumber = account.GuardianSeqNumber });
        });

        app.MapPost("/account/updateInfoV2", async (HttpRequest request) =>
        {
            var (account, refusal) = store.Authorize(request);
            if (refusal != null)
            {
                return refusal;
            }
            var body = await Envelope.ReadBody(request);
            var phone = (string)body?["telephoneNumber"];
            lock (store.Lock)
            {
                // The new number must be free and the code the one sent to it by SMS.
                if (string.IsNullOrEmpty(phone) || store.AccountByPhone(phone) != null || !store.UseAuthCode(phone, (string)body["authenticationCode"]))
                {
                    return Envelope.Error(Envelope.Abnormal, InputError, "telephoneNumber or authenticationCode");
                }
                account.Phone = phone;
                return Envelope.Ok(new { guardianSeqNumber = account.GuardianSeqNumber });
            }
        });

        app.MapPost("/noauth/mcampaigncode/getInfo", async (HttpRequest request) =>
        {
            if (!Envelope.HasApiKey(request, store))
            {
                return Results.StatusCode(403);
            }
            var code = (string)(await Envelope.ReadBody(request))?["campaignCode"];
            var campaign = store.CampaignCodes.FirstOrDefault(c => (string)c["campaignCode"] == code);
            if (campaign == null)
            {
                return Envelope.Error(Envelope.Abnormal, InvalidCampaignCode, "unknown campaign code");
            }
            if (DateTime.Today < Day(campaign["startDate"]) || DateTime.Today > Day(campaign["endDate"]))
            {
                return Envelope.Error(Envelope.Abnormal, OutOfTermCampaignCode, "campaign code out of its period");
            }
            return Envelope.Ok(new
            {
                campaignCode = code,
                campaignSubCode = (string)campaign["campaignSubCode"],
                campaignCodeName = (string)campaign["campaignCodeName"],
                applicationKeyword = (string)campaign["applicationKeyword"],
                applicationKeywordDisplay = (string)campaign["applicationKeywordDisplay"],
                transitionUrl = (string)campaign["transitionUrl"],
                display = (string)campaign["display"]
            });
        });

        app.MapPost("/feedback/registInfo", async (HttpRequest request) =>
        {
            var (account, refusal) = store.Authorize(request);
            if (refusal != null)
            {
                return refusal;
            }
            return RegistFeedback(store, account.GuardianSeqNumber, await Envelope.ReadBody(request));
        });

        app.MapPost("/noauth/feedback/registInfo", async (HttpRequest request) =>
        {
            if (!Envelope.HasApiKey(request, store))
            {
                return Results.StatusCode(403);
            }
            var body = await Envelope.ReadBody(request);
            var guardianSeqNumber = (string)body?["guardianSeqNumber"];
            lock (store.Lock)
            {
                if (guardianSeqNumber == null || !store.Guests.ContainsKey(guardianSeqNumber))
                {
                    return Envelope.Error(Envelope.Abnormal, InputError, "unknown guardianSeqNumber");
                }
            }
            return RegistFeedback(store, guardianSeqNumber, body);
        });
    }

    public static void MapCommon(RouteGroupBuilder common, Store store)
    {
        common.MapPost("/mailaddress/checkInfo", async (HttpRequest request) =>
        {
            var (account, refusal) = store.Authorize(request);
            if (refusal != null)
            {
                return refusal;
            }
            var email = (string)(await Envelope.ReadBody(request))?["eMailAddress"];
            if (string.IsNullOrEmpty(email))
            {
                return Envelope.Error(Envelope.Abnormal, InputError, "eMailAddress is required");
            }
            lock (store.Lock)
            {
                // "0": the address may be registered; "1": another account already has it.
                var taken = store.Accounts.Values.Any(a => a != account && string.Equals(a.Email, email, StringComparison.OrdinalIgnoreCase));
                return Envelope.Ok(new { resultStatus = taken ? "1" : "0" });
            }
        });

        common.MapPost("/mailaddress/updateInfoV2", async (HttpRequest request) =>
        {
            var (account, refusal) = store.Authorize(request);
            if (refusal != null)
            {
                return refusal;
            }
            var body = await Envelope.ReadBody(request);
            var email = (string)body?["eMailAddress"];
            lock (store.Lock)
            {
                // The code must be the one sent to the new address.
                if (string.IsNullOrEmpty(email) || !store.UseAuthCode(email, (string)body["authenticationCode"]))
                {
                    return Envelope.Error(Envelope.Abnormal, InputError, "eMailAddress or authenticationCode");
                }
                account.Email = email;
                return Envelope.Ok(new { eMailAddress = email });
            }
        });
    }

    private static IResult RegistFeedback(Store store, string guardianSeqNumber, JsonNode body)
    {
        var category = (string)body?["feedBackRequestCategoryKubun"];
        var detail = (string)body?["feedBackRequestDetail"];
        if (category is not ("1" or "2" or "3") || string.IsNullOrWhiteSpace(detail) || detail.Length > FeedbackMaxLength)
        {
            return Envelope.Error(Envelope.Abnormal, InputError, "feedBackRequestCategoryKubun and feedBackRequestDetail (up to 1000 characters) are required");
        }
        var feedback = store.NewFeedback(guardianSeqNumber, category, detail, (string)body["OS"], (string)body["modelName"]);
        return Envelope.Ok(new { feedBackSeqNumber = feedback.Number });
    }

    private static DateTime Day(JsonNode value) => DateTime.ParseExact((string)value, "yyyy/MM/dd", CultureInfo.InvariantCulture);
}
