// TEMPORARY SHELLS for the Account part: delete each line as its real class is written; delete the file when empty.
using ParentsApp.ViewModels.Base;
namespace ParentsApp.ViewModels {
  public partial class AccountSettingViewModel : ViewModelBase { }
  public partial class AccountTermViewModel : ViewModelBase { }
  public partial class AccountNotificationViewModelHelper { }
}
namespace ParentsApp.Models.Review {
  public partial class IOSStoreReviewInfoModel { }
}
