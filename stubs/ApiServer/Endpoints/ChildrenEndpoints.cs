using System.Text.Json.Nodes;

namespace ApiServer;

/// <summary>
/// Stands in for the backend's children APIs. App server: enquete/updateInfo (the parent's
/// profile name, address, interests and children as the questionnaire and the child screens send
/// them) and children/deleteInfo. Common server: member and non-member child information
/// (memberinfo/getInfo also gives the signed-in parent's own contact), linking a member child with
/// its number and password or registering a non-member child (guardianchildrenrelation), and the
/// address lookup by zip code or address code, with and without a session. An add or link past
/// Store.ChildLimit children answers the warning W_CM0001_0001.
/// </summary>
public static class ChildrenEndpoints
{
    private const string LimitErrorCode = "W_CM0001_0001";
    private const string WrongMemberErrorCode = "W_ID1020_0001";
    private const string UnknownChildErrorCode = "E_CM0001_0002";

    public static void Map(RouteGroupBuilder app, Store store)
    {
        app.MapPost("/enquete/updateInfo", async (HttpRequest request) =>
        {
            var (account, refusal) = store.Authorize(request);
            if (refusal != null)
            {
                return refusal;
            }
            var body = await Envelope.ReadBody(request);
            lock (store.Lock)
            {
                var children = body?["childrenList"] as JsonArray ?? new JsonArray();
                var added = children.Count(c => string.IsNullOrEmpty((string)c["childrenSeqNumber"]));
                if (account.Children.Count + added > Store.ChildLimit)
                {
                    return Envelope.Error(Envelope.Warning, LimitErrorCode, "children limit");
                }
                if (children.Any(c => !string.IsNullOrEmpty((string)c["childrenSeqNumber"]) && store.ChildOrNew(account, (string)c["childrenSeqNumber"]) == null))
                {
                    return Envelope.Error(Envelope.Abnormal, UnknownChildErrorCode, "unknown child");
                }
                foreach (var item in children)
                {
                    var child = store.ChildOrNew(account, (string)item["childrenSeqNumber"]);
                    child.AplChildrenSeqNumber = (string)item["aplChildrenSeqNumber"] ?? child.AplChildrenSeqNumber;
                    child.NickName = (string)item["nickname"];
                    child.TargetGradeCode = (string)item["targetGradeCode"];
                    child.StyleCode = (string)item["styleCode"];
                }
                if (body?["profileName"] is JsonNode profileName)
                {
                    account.ProfileName = (string)profileName;
                }
                if (body?["interestCodeList"] is JsonArray interests)
                {
                    account.Interests = interests.Select(i => (string)i["interestCode"]).ToList();
                }
                if (body?["addressCode"] is JsonNode addressCode)
                {
                    store.SetAddress(account, (string)addressCode);
                }
                return Envelope.Ok(new
                {
                    guardianSeqNumber = account.GuardianSeqNumber,
                    childrenList = account.Children.Select(c => new { aplChildrenSeqNumber = c.AplChildrenSeqNumber, childrenSeqNumber = c.ChildrenSeqNumber })
                });
            }
        });

        app.MapPost("/children/deleteInfo", async (HttpRequest request) =>
        {
            var (account, refusal) = store.Authorize(request);
            if (refusal != null)
            {
                return refusal;
            }
            var serial = (string)(await Envelope.ReadBody(request))?["childrenSeqNumber"];
            lock (store.Lock)
            {
                if (account.Children.RemoveAll(c => c.ChildrenSeqNumber == serial) == 0)
                {
                    return Envelope.Error(Envelope.Abnormal, UnknownChildErrorCode, "unknown child");
                }
                return Envelope.Ok(new { childrenSeqNumber = serial });
            }
        });
    }

    public static void MapCommon(RouteGroupBuilder common, Store store)
    {
        common.MapPost("/memberinfo/getInfo", async (HttpRequest request) =>
        {
            var (account, refusal) = store.Authorize(request);
            if (refusal != null)
            {
                return refusal;
            }
            var number = (string)(await Envelope.ReadBody(request))?["commonLoyalCustomerNumber"];
            lock (store.Lock)
            {
                if (string.IsNullOrEmpty(number))
                {
                    return Envelope.Ok(new { guardianList = new[] { new { telephoneNumber = account.Phone, eMailAddress = account.Email } } });
                }
                // Only a member linked to one of the parent's children is shown.
                var member = account.Children.Any(c => c.CustomerNumber == number) ? store.Member(number)?.DeepClone().AsObject() : null;
                member?.Remove("password");
                return Envelope.Ok(new { childrenList = member == null ? new JsonArray() : new JsonArray(member) });
            }
        });

        common.MapPost("/nonememberinfo/getInfo", async (HttpRequest request) =>
        {
            var (account, refusal) = store.Authorize(request);
            if (refusal != null)
            {
                return refusal;
            }
            var number = (string)(await Envelope.ReadBody(request))?["commonLoyalCustomerNumber"];
            lock (store.Lock)
            {
                var nonMember = account.Children.Any(c => c.CustomerNumber == number) ? store.NonMembers.GetValueOrDefault(number) : null;
                return Envelope.Ok(new { noneMemberInfo = nonMember == null ? new JsonArray() : new JsonArray(nonMember.DeepClone()) });
            }
        });

        common.MapPost("/guardianchildrenrelation/updateMember", async (HttpRequest request) =>
        {
            var (account, refusal) = store.Authorize(request);
            if (refusal != null)
            {
                return refusal;
            }
            var body = await Envelope.ReadBody(request);
            string number = (string)body?["commonLoyalCustomerNumber"], serial = (string)body?["childrenSeqNumber"];
            lock (store.Lock)
            {
                var member = store.Member(number);
                if (member == null || (string)body?["password"] != store.MemberPassword(number))
                {
                    return Envelope.Error(Envelope.Warning, WrongMemberErrorCode, "wrong member number or password");
                }
                return Link(store, account, serial, child =>
                {
                    child.NickName ??= (string)member["firstName"];
                    child.TargetGradeCode = (string)member["targetGradeCode"];
                    child.StyleCode = (string)member["styleCode"];
                    child.CustomerNumber = number;
                    child.RegistrationKubun = "3";
                });
            }
        });

        common.MapPost("/guardianchildrenrelation/updateNoneMember", async (HttpRequest request) =>
        {
            var (account, refusal) = store.Authorize(request);
            if (refusal != null)
            {
                return refusal;
            }
            var body = (await Envelope.ReadBody(request))?.AsObject();
            lock (store.Lock)
            {
                return Link(store, account, (string)body?["childrenSeqNumber"], child =>
                {
                    var number = child.RegistrationKubun == "2" ? child.CustomerNumber : store.NewNonMemberNumber();
                    var nonMember = (JsonObject)body.DeepClone();
                    nonMember.Remove("childrenSeqNumber");
                    nonMember.Remove("applicationKubun");
                    nonMember["commonLoyalCustomerNumber"] = number;
                    store.NonMembers[number] = nonMember;
                    child.NickName ??= (string)body["firstName"];
                    child.TargetGradeCode = GradeOfBirthday((string)body["birthday"], DateTime.Today);
                    child.StyleCode ??= "00";
                    child.CustomerNumber = number;
                    child.RegistrationKubun = "2";
                });
            }
        });

        common.MapPost("/address/getAddressInfo", async (HttpRequest request) =>
        {
            var (_, refusal) = store.Authorize(request);
            return refusal ?? FindAddresses(store, await Envelope.ReadBody(request));
        });

        common.MapPost("/noauth/address/getAddressInfo", async (HttpRequest request) =>
        {
            return Envelope.HasApiKey(request, store) ? FindAddresses(store, await Envelope.ReadBody(request)) : Results.StatusCode(403);
        });
    }

    /// <summary>
    /// Sets up the child with this serial, or a new child for an empty serial unless the parent
    /// already has Store.ChildLimit children.
    /// </summary>
    private static IResult Link(Store store, Account account, string serial, Action<Child> setUp)
    {
        if (string.IsNullOrEmpty(serial) && account.Children.Count >= Store.ChildLimit)
        {
            return Envelope.Error(Envelope.Warning, LimitErrorCode, "children limit");
        }
        var child = store.ChildOrNew(account, serial);
        if (child == null)
        {
            return Envelope.Error(Envelope.Abnormal, UnknownChildErrorCode, "unknown child");
        }
        setUp(child);
        return Envelope.Ok(new { guardianSeqNumber = account.GuardianSeqNumber, childrenSeqNumber = child.ChildrenSeqNumber });
    }

    private static IResult FindAddresses(Store store, JsonNode body)
    {
        var found = store.FindAddresses((string)body?["zipCode"], (string)body?["addressCode"]);
        return Envelope.Ok(new { addressMasterResultList = new JsonArray(found.Select(a => a.DeepClone()).ToArray()) });
    }

    /// <summary>
    /// The grade code (SchoolYearType) of a child born on yyyyMMdd in the school year (from April)
    /// of the day: children born from April 2 to the next April 1 share a grade; 6 years old at
    /// the school year's start is grade 1 ("1") up to "12", older is "13", younger the infant
    /// codes "20" (0歳) to "26" (5-6歳).
    /// </summary>
    private static string GradeOfBirthday(string birthday, DateTime today)
    {
        var schoolYear = today.Month >= 4 ? today.Year : today.Year - 1;
        var age = schoolYear - int.Parse(birthday[..4]) - (string.CompareOrdinal(birthday[4..], "0402") >= 0 ? 1 : 0);
        return age >= 6 ? Math.Min(age - 5, 13).ToString() : (20 + Math.Clamp(age + 1, 0, 6)).ToString();
    }
}
