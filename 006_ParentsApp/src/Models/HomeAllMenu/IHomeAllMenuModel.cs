using System.Collections.ObjectModel;
using ParentsApp.ViewModels;

namespace ParentsApp.Models.HomeAllMenu
{
    /// <summary>
    /// ホームのすべてのメニュー情報生成系のInterface
    /// </summary>
    public interface IHomeAllMenuModel
    {
        /// <summary>
        /// ショートカットメニュー一覧情報生成
        /// </summary>
        public ObservableCollection<ShortcutMenuLayout> CreateShortcutMenuLayout();

        /// <summary>
        /// ホームのすべてのメニュー一覧情報生成
        /// </summary>
        public ObservableCollection<CommonMenuLayout> CreateCommonMenuLayout();
    }
}
