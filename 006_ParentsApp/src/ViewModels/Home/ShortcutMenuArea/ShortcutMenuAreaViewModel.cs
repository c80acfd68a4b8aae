using ParentsApp.ViewModels.Base;

namespace ParentsApp.ViewModels.Home.ShortcutMenuArea
{
    /// <summary>
    /// ショートカットメニューの ViewModel
    /// </summary>
    public class ShortcutMenuAreaViewModel : ExtendedBindableObject
    {
        /// <summary>
        /// アイコンNO
        /// </summary>
        public int IconNo { get; set; }
        /// <summary>
        /// アイコンURL
        /// </summary>
        public string IconURL { get; set; }
        /// <summary>
        /// アイコン名
        /// </summary>
        public string IconName { get; set; }
        /// <summary>
        /// アイコン画像
        /// </summary>
        public string IconImageSource { get; set; }
        /// <summary>
        /// Deeplink処理かどうかの識別子
        /// </summary>
        public bool IsDeeplink { get; set; } = false;
    }
}
