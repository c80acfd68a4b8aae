namespace ApiServer;

public partial class Store
{
    /// <summary>
    /// The member (course subscriber) children that exist at the provider, from members.json:
    /// number, password, name, kana, birthday, address, grade and style. A parent links one to a
    /// child of the account with its number and password.
    /// </summary>
    public List<System.Text.Json.Nodes.JsonObject> Members { get; } = new();

    /// <summary>
    /// The password of a member number, or null for an unknown number.
    /// </summary>
    public string MemberPassword(string number)
    {
        return (string)Members.FirstOrDefault(m => (string)m["commonLoyalCustomerNumber"] == number)?["password"];
    }
}
