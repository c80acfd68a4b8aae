using ParentsApp.Services.ChildAuth;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.Services.SingleSignOn
{
    /// <summary>
    /// Single sign-on as a member child: the child's session stored for the customer number at the
    /// child's sign-in is used in place of the parent's.
    /// </summary>
    public class ChildSingleSignOnService : ParentSingleSignOnService
    {
        /// <summary>
        /// Read when the service is built, so a new service sees the session stored at that time.
        /// </summary>
        public ChildSingleSignOnService(string customerNumber)
        {
            var childAuthService = ViewModelLocator.Resolve<IChildAuthService>();
            ChildSessionKeyId = childAuthService.PopChildMemberSessionKey(customerNumber ?? string.Empty, true)?.Id;
            ChildSessionAuthId = childAuthService.PopChildMemberSessionAuthId(customerNumber ?? string.Empty);
        }

        private string ChildSessionKeyId { get; }

        private string ChildSessionAuthId { get; }

        /// <summary>
        /// Secure session id of the child, or null when the child has not signed in.
        /// </summary>
        public override string SessionKeyId => ChildSessionKeyId;

        /// <summary>
        /// Auth id of the child's session, or empty when the child has not signed in.
        /// </summary>
        public override string SessionAuthId => ChildSessionAuthId;
    }
}
