using System.Text.Json.Nodes;

namespace ApiServer;

/// <summary>
/// Stands in for the backend's children records: a parent's children as the questionnaire and the
/// child screens change them, the non-member children registered with name and address, and the
/// address master (addresses.json) looked up by zip code or address code.
/// </summary>
public partial class Store
{
    /// <summary>
    /// Children a parent may have; an add or link past it is refused with W_CM0001_0001.
    /// </summary>
    public const int ChildLimit = 9;

    private JsonArray addresses;
    private int lastNonMemberNumber = 5000000;

    /// <summary>
    /// Registered non-member children by the customer number given at registration: name, kana,
    /// birthday, zip code, address code and address as the parent entered them.
    /// </summary>
    public Dictionary<string, JsonObject> NonMembers { get; } = new();

    /// <summary>
    /// The address master: zipCode, addressCode, prefectureCode, shiKuGunCode, setKanjiAddressName.
    /// </summary>
    public JsonArray Addresses
    {
        get
        {
            lock (Lock) { return addresses ??= Load("addresses.json").AsArray(); }
        }
    }

    /// <summary>
    /// The addresses of a zip code, or of an address code when no zip code is given.
    /// </summary>
    public List<JsonNode> FindAddresses(string zipCode, string addressCode)
    {
        return string.IsNullOrEmpty(zipCode)
            ? Addresses.Where(a => !string.IsNullOrEmpty(addressCode) && (string)a["addressCode"] == addressCode).ToList()
            : Addresses.Where(a => (string)a["zipCode"] == zipCode).ToList();
    }

    /// <summary>
    /// Sets the parent's address code with the zip code and prefecture of the address master
    /// (none when the master doesn't have the code).
    /// </summary>
    public void SetAddress(Account account, string addressCode)
    {
        var address = FindAddresses(null, addressCode).FirstOrDefault();
        account.AddressCode = (string)address?["addressCode"];
        account.ZipCode = (string)address?["zipCode"];
        account.PrefectureCode = (string)address?["prefectureCode"];
    }

    /// <summary>
    /// The seed member with this number, or null.
    /// </summary>
    public JsonObject Member(string number)
    {
        return Members.FirstOrDefault(m => (string)m["commonLoyalCustomerNumber"] == number);
    }

    public string NewNonMemberNumber()
    {
        lock (Lock) { return "9" + (++lastNonMemberNumber); }
    }

    /// <summary>
    /// The child of the account with this serial (null for an unknown one); an empty serial adds
    /// a new child, its number issued here. The caller checks the children limit first.
    /// </summary>
    public Child ChildOrNew(Account account, string childSerial)
    {
        if (!string.IsNullOrEmpty(childSerial))
        {
            return account.Children.FirstOrDefault(c => c.ChildrenSeqNumber == childSerial);
        }
        var child = new Child { ChildrenSeqNumber = NewChildNumber(), AplChildrenSeqNumber = (account.Children.Count + 1).ToString() };
        account.Children.Add(child);
        return child;
    }
}
