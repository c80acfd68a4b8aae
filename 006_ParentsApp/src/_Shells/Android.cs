// TEMPORARY SHELLS for the Android part: delete each line as its real class is written; delete the file when empty.
using ParentsApp.ViewModels.Base;
namespace ParentsApp.Droid.Renderers { class TmpR{} }
namespace ParentsApp.Platforms.Droid.Handlers { class TmpH{} }
namespace ParentsApp.Droid { public class MainActivity : Android.App.Activity { public static MainActivity context; } public partial class Resource { public partial class Drawable { public const int ic_notifstatus_symbol = 0; } } }
