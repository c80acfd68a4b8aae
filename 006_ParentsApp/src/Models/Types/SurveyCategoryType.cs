/*
 * Survey category sent to the backend; the members after Info continue its numbering implicitly.
 */
namespace ParentsApp.Models.Types
{
    /// 通常アンケートの場合、backendには次の値が渡される
    /// 1：保護者向け案内アンケート
    /// 2：こども向けアンケート
    /// 3：プロフィール新規登録アンケート
    public enum SurveyCategoryType
    {
        Info = 1,
        Child,
        ProfileName
    }
}
