// TEMPORARY SHELLS for the News part: delete each line as its real class is written; delete the file when empty.
using ParentsApp.ViewModels.Base;
namespace ParentsApp.Controls {
  public partial class RecycleElementListView : ListView { }
  public partial class ChildrenTabbedView : ContentView { }
}
