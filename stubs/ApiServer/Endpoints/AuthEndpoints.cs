namespace ApiServer;

/// <summary>
/// The auth server (form posts, no envelope): sign in (appapi/authapi), sign out (appapi/logout),
/// renew a session (appapi/update) and a one-time key for single sign-on (appapi/onetimekey). A
/// parent signs in with the phone number or with the login id a sign-in answers (the guardian
/// number, which stays when the phone number changes), a member child with the member number.
/// </summary>
public static class AuthEndpoints
{
    public static void Map(RouteGroupBuilder auth, Store store)
    {
        auth.MapPost("/appapi/authapi", async (HttpRequest request) =>
        {
            var form = await request.ReadFormAsync();
            string id = form["user_name"], password = form["user_password"];
            var createSession = form["create_session"] != "OFF";
            lock (store.Lock)
            {
                var account = store.AccountByPhone(id) ?? store.Accounts.Values.FirstOrDefault(a => a.GuardianSeqNumber == id);
                if (account != null)
                {
                    if (account.FailedSignIns >= Store.SignInAttemptLimit)
                    {
                        return Results.Json(new { result = "NG", resultcode = "AUTH0002" });
                    }
                    if (account.Password != password)
                    {
                        account.FailedSignIns++;
                        return Results.Json(new { result = "NG", resultcode = account.FailedSignIns >= Store.SignInAttemptLimit ? "AUTH0002" : "AUTH0001" });
                    }
                    account.FailedSignIns = 0;
                    return SignedIn(store, createSession ? store.NewSession(account) : null, account.GuardianSeqNumber, id);
                }
                if (store.MemberPassword(id) is { } memberPassword && memberPassword == password)
                {
                    return SignedIn(store, createSession ? store.NewSession(null, id) : null, id, id);
                }
                return Results.Json(new { result = "NG", resultcode = "AUTH0001" });
            }
        });

        auth.MapPost("/appapi/logout", async (HttpRequest request) =>
        {
            var form = await request.ReadFormAsync();
            lock (store.Lock)
            {
                if (store.Sessions.TryGetValue(form["sessionid"].ToString(), out var session))
                {
                    session.Ended = true;
                }
            }
            return Results.Json(new { result = "OK", resultcode = "" });
        });

        auth.MapPost("/appapi/update", async (HttpRequest request) =>
        {
            var form = await request.ReadFormAsync();
            lock (store.Lock)
            {
                if (!store.Sessions.TryGetValue(form["sessionid"].ToString(), out var old) || old.Ended || old.AuthId != form["authid"])
                {
                    return Results.Json(new { result = "NG", resultcode = "UPDATE0001" });
                }
                old.Ended = true;
                var renewed = store.NewSession(old.Account, old.MemberNumber);
                return SignedIn(store, renewed, old.Account?.GuardianSeqNumber ?? old.MemberNumber, old.Account?.Phone ?? old.MemberNumber);
            }
        });

        auth.MapPost("/appapi/onetimekey", async (HttpRequest request) =>
        {
            var form = await request.ReadFormAsync();
            lock (store.Lock)
            {
                if (!store.Sessions.TryGetValue(form["sessionid"].ToString(), out var session) || session.Ended || session.Expired)
                {
                    return Results.Json(new { result = "NG", resultcode = "AUTH1100" });
                }
                return Results.Json(new { result = "OK", resultcode = "", onetimeid = Store.NewId() });
            }
        });
    }

    private static IResult SignedIn(Store store, Session session, string loginId, string userId)
    {
        return Results.Json(new
        {
            result = "OK",
            resultcode = "",
            loginid = loginId,
            userid = userId,
            session = session == null ? Array.Empty<object>() : [new { secure = true, name = "sid", id = session.Id }],
            authid = session?.AuthId
        });
    }
}
