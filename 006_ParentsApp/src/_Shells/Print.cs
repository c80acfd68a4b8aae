// TEMPORARY SHELLS for the Print part: delete each line as its real class is written; delete the file when empty.
namespace ParentsApp.Views.PrintSearch {
  public partial class PrintSearchByTagView : ContentView { }
}
