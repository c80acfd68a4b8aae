namespace ApiServer;

public partial class Store
{
    private int lastGuestNumber = 10000000;

    /// <summary>
    /// Guest (not yet registered) parents by their guardian number.
    /// </summary>
    public Dictionary<string, Guest> Guests { get; } = new();

    public Guest NewGuest(string applicationKubun)
    {
        lock (Lock)
        {
            var guest = new Guest((++lastGuestNumber).ToString(), NewId(), applicationKubun);
            Guests[guest.Number] = guest;
            return guest;
        }
    }
}

public record Guest(string Number, string CheckToken, string ApplicationKubun);
