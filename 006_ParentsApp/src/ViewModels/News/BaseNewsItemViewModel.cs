using ParentsApp.ViewModels.Base;

namespace ParentsApp.ViewModels.News;

/// <summary>
/// News list item base. Derived types fill the protected setters through their static Create
/// methods.
/// </summary>
public class BaseNewsItemViewModel : ExtendedBindableObject
{
    /// <summary>
    /// 利用する場合は子クラスで初期化する必要があります。
    /// そのため、コンストラクタを見えないようにして、Createメソッドを追加する必要があります。
    /// </summary>
    public BaseNewsItemViewModel()
    {
    }

    /// <summary>
    /// NEWSの通番
    /// </summary>
    public string Serial { get; protected set; }

    /// <summary>
    /// NEWSタイトル
    /// </summary>
    public string Title { get; protected set; }

    /// <summary>
    /// 通知日
    /// </summary>
    public string NotifyDate { get; protected set; }

    /// <summary>
    /// 既読フラグ
    /// </summary>
    private string isRead;

    /// <summary>
    /// IsRead is the only member that raises change notification, so read state can update on
    /// screen after the item is created.
    /// </summary>
    public string IsRead
    {
        get { return isRead; }
        set
        {
            isRead = value;
            RaisePropertyChanged(() => IsRead);
        }
    }
}
