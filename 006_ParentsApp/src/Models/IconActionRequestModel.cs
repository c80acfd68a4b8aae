using ParentsApp.Models.Family;

namespace ParentsApp.Models;

/// <summary>
/// アイコンタップ時の処理に渡す情報
/// </summary>
public class IconActionRequestModel
{
    /// <summary>
    /// 保護者シリアル
    /// </summary>
    public string ParentSerial { get; set; }

    /// <summary>
    /// 表示中の子ども
    /// </summary>
    public ChildKeyInfoModel Child { get; set; }
}
