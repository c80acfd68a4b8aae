using ParentsApp.Models;

namespace RenvaTo.Prirovo.Models
{
    /// <summary>
    /// The request models of the parent-app calls in DataService. The calls made before sign-in
    /// carry the shared Key instead of LoginInfo; the others pair LoginInfo with their own fields.
    /// </summary>
    public class LoginRequestModel
    {
        public string UserNameOrEmailOrID { get; set; }
        public string Password { get; set; }
        public string LoginFrom { get; set; }
        public string Key { get; set; }
    }

    public class CountriesRequestModel
    {
        public string Key { get; set; }
    }

    public class ActiveRequestModel
    {
        public string Key { get; set; }
        public string UserIDorEmail { get; set; }
        public string Code { get; set; }
    }

    public class RegisterRequestModel
    {
        public string Key { get; set; }
        public string Email { get; set; }
        public string UserPassword { get; set; }
        public int CountryID { get; set; }
        public string AddedFrom { get; set; }
        public string FirstName { get; set; }
        public string SecondName { get; set; }
        public string Mobile { get; set; }
    }

    /// <summary>
    /// Carries neither Key nor LoginInfo: the user name, email or ID alone names the account.
    /// </summary>
    public class UserForgetPasswordinfoRequestModel
    {
        public string UserNameEmailID { get; set; }
    }

    public class UserSetPasswordinfoRequestModel
    {
        public string UserNameEmailID { get; set; }
        public string Code { get; set; }
        public string NewPassword { get; set; }
    }

    public class ParentGetMembersRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
    }

    public class GetSchoolInfoParentsRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public int UserID { get; set; }
        public int SchoolID { get; set; }
    }

    public class UpdateParentInfoRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public Parent User { get; set; }
    }
}
