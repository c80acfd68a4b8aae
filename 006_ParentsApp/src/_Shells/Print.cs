// TEMPORARY SHELLS for the Print part: delete each line as its real class is written; delete the file when empty.
using ParentsApp.ViewModels.Base;
namespace ParentsApp.Models.Print {
  public partial class PrintItemModel { }
  public partial class TagModel { }
  public partial class PrintInfoModel { }
  public partial class PrintCameraModel { }
  public partial class TagMasterModel { }
  public partial class PrintRegistEditRequestModel { public enum RequestState { None } }
  public partial class PhotoModel { }
  public partial class SearchPrintItemResultModel { }
  public partial class PrintInfoDeleteResult { }
  public partial class PrintSearchByTagRequestModel { }
  public partial class PrintItemDetailRequestModel { }
  public partial class PhotoChildModel { }
  public partial class TagRequestModel { }
}
namespace ParentsApp.Services {
  public partial class SkService { }
}
namespace ParentsApp.Services.Print {
  public partial class PrintInfoService { public enum SortType { None } }
}
namespace ParentsApp.Views.PrintSearch {
  public partial class PrintSearchByTagView : ContentView { }
}
