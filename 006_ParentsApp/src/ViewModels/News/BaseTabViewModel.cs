/*
 * Base for news tab view models. It holds the tab name, which only subclasses set, and a badge
 * count whose setter notifies bound views on every assignment.
 */
using ParentsApp.ViewModels.Base;

namespace ParentsApp.ViewModels.News;

public class BaseTabViewModel : ExtendedBindableObject
{
    /// <summary>
    /// 利用する場合は子クラスで初期化する必要があります。
    /// そのため、コンストラクタを見えないようにして、Createメソッドを追加する必要があります。
    /// </summary>
    public BaseTabViewModel()
    {
    }

    /// <summary>
    /// タブの名称
    /// </summary>
    public string Name { get; protected set; }

    /// <summary>
    /// バッジ番号
    /// </summary>
    private int badgeNews;

    public int BadgeNews
    {
        get { return badgeNews; }
        set
        {
            badgeNews = value;
            RaisePropertyChanged(() => BadgeNews);
        }
    }
}
