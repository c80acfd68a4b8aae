namespace ParentsApp.Models
{
    /// <summary>
    /// The signed-in account as Tools.SaveLogin stores it.
    /// </summary>
    public class LoginData
    {
        public Parent UserInfo { get; set; }
    }
}
