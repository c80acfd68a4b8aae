// TEMPORARY SHELLS for the SignIn part: delete each line as its real class is written; delete the file when empty.
using ParentsApp.ViewModels.Base;
namespace ParentsApp.ViewModels.Base {
  public partial class SmsVerificationViewModelBase : ViewModelBase { }
}
namespace ParentsApp.Models.ShortMessage {
  public partial class ShortMessageRequestModel { }
}
namespace ParentsApp.Services.SingleSignOn {
  public partial class ParentSingleSignOnService { }
  public partial class ChildSingleSignOnService { }
}
namespace ParentsApp.Models.Phone {
  public partial class PhoneRequestModel { }
  public partial class PhoneCreatedResponseDataModel { }
}
