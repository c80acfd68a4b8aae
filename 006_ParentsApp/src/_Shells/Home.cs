// TEMPORARY SHELLS for the Home part: delete each line as its real class is written; delete the file when empty.
using ParentsApp.ViewModels.Base;
namespace ParentsApp.Controls {
  public partial class TutorialViewBase : Mopups.Pages.PopupPage { public virtual void ShowTutorialView(){} public virtual void SetLowerSafeArea(double v){} }
  public partial class CustomScrollView : ScrollView { }
  public partial class TapContentView : ContentView { }
  public partial class TapBorder : Border { }
}
namespace ParentsApp.Droid.Helpers {
  public partial class ScreenHelper { }
}
namespace ParentsApp.Services {
  public partial class ModalService { }
}
namespace Microsoft.Maui.Controls {
  public partial class VirtualViewCell : ContentView { }
  public partial class VirtualListView : ContentView { }
  public partial class VirtualListViewItemTemplateSelector { public virtual DataTemplate SelectTemplate(object item, int section, int index) => null; }
}
