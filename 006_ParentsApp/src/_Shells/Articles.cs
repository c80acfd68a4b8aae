// TEMPORARY SHELLS for the Articles part: delete each line as its real class is written; delete the file when empty.
using ParentsApp.ViewModels.Base;
namespace ParentsApp.ViewModels {
  public partial class CommentViolationReportViewModel : ViewModelBase { }
  public partial class CommentSearchViewModel : ViewModelBase { }
  public partial class CommentPrefectureSearchViewModel : ViewModelBase { }
  public partial class CommentGradeSearchViewModel : ViewModelBase { }
  public partial class AccordionCellLayout { }
}
namespace ParentsApp.ViewModels.Base {
  public partial class AbstructWebViewModel : ViewModelBase { }
}
namespace ParentsApp.Controls {
  public partial class CommonWebView : WebView { }
}
