// TEMPORARY SHELLS for the Android part: delete each line as its real class is written; delete the file when empty.
using ParentsApp.ViewModels.Base;
namespace ParentsApp.Droid.Renderers { class TmpR{} }
namespace ParentsApp.Platforms.Droid.Handlers { class TmpH{} }
