namespace ApiServer;

public partial class Store
{
    /// <summary>
    /// Failed sign-ins in a row after which an id is locked (resultcode AUTH0002).
    /// </summary>
    public const int SignInAttemptLimit = 5;

    private int lastGuardianNumber = 20000000;
    private int lastChildNumber = 30000000;

    /// <summary>
    /// Registered parents' accounts by guardian number; each signs in with its phone number.
    /// </summary>
    public Dictionary<string, Account> Accounts { get; } = new();

    /// <summary>
    /// Sessions by session id. The app sends the id in X-LOCAL-APP-HTTPS-KEY.
    /// </summary>
    public Dictionary<string, Session> Sessions { get; } = new();

    public Account AccountByPhone(string phone)
    {
        lock (Lock) { return Accounts.Values.FirstOrDefault(a => a.Phone == phone); }
    }

    public Account NewAccount(string phone, string password, string guardianNumber = null)
    {
        lock (Lock)
        {
            var account = new Account
            {
                GuardianSeqNumber = guardianNumber ?? (++lastGuardianNumber).ToString(),
                Phone = phone,
                Password = password
            };
            Accounts[account.GuardianSeqNumber] = account;
            return account;
        }
    }

    public string NewChildNumber()
    {
        lock (Lock) { return (++lastChildNumber).ToString(); }
    }

    public Session NewSession(Account account, string memberNumber = null)
    {
        lock (Lock)
        {
            var session = new Session { Id = NewId(), AuthId = NewId(), Account = account, MemberNumber = memberNumber };
            Sessions[session.Id] = session;
            return session;
        }
    }

    /// <summary>
    /// The signed-in parent of a request: its session header must name a live session. An
    /// unknown session is refused with 401, an expired one with 460 (the app renews it then).
    /// </summary>
    public (Account account, IResult refusal) Authorize(HttpRequest request)
    {
        var id = (string)request.Headers["X-LOCAL-APP-HTTPS-KEY"];
        lock (Lock)
        {
            if (string.IsNullOrEmpty(id) || !Sessions.TryGetValue(id, out var session) || session.Account == null || session.Ended)
            {
                return (null, Results.StatusCode(401));
            }
            if (session.Expired)
            {
                return (null, Results.StatusCode(460));
            }
            return (session.Account, null);
        }
    }
}

public class Account
{
    public string GuardianSeqNumber { get; set; }
    public string Phone { get; set; }
    public string Password { get; set; }
    public string Email { get; set; }
    public string ProfileName { get; set; }
    public string ApplicationKubun { get; set; } = "01";
    public string AddressCode { get; set; }
    public string PrefectureCode { get; set; }
    public string ZipCode { get; set; }
    public List<string> Interests { get; set; } = new();
    public List<Child> Children { get; set; } = new();
    public int FailedSignIns { get; set; }
}

public class Child
{
    public string AplChildrenSeqNumber { get; set; }
    public string ChildrenSeqNumber { get; set; }
    public string NickName { get; set; }
    public string TargetGradeCode { get; set; }
    public string StyleCode { get; set; }
    public string ProductLineCode { get; set; }
    /// <summary>
    /// The member (common loyal customer) number of a linked member child.
    /// </summary>
    public string CustomerNumber { get; set; }
    /// <summary>
    /// childrenRegistrationKubun: "3" a linked member, "2" a registered non-member, "1" neither.
    /// </summary>
    public string RegistrationKubun { get; set; } = "1";
    public string FormerMemberFlag { get; set; } = "0";
}

public class Session
{
    public string Id { get; set; }
    public string AuthId { get; set; }
    /// <summary>
    /// The parent's account; for a member child's session, the member number is set instead.
    /// </summary>
    public Account Account { get; set; }
    public string MemberNumber { get; set; }
    /// <summary>
    /// An expired session answers 460 until it is renewed with appapi/update.
    /// </summary>
    public bool Expired { get; set; }
    /// <summary>
    /// A session ended by logout or account deletion.
    /// </summary>
    public bool Ended { get; set; }
}
