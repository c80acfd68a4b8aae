/*
 * Builds the single community tab, whose name is always the fixed CommunityBoard text; it can only
 * be created through Create.
 */
namespace ParentsApp.ViewModels.News;

public class CommunityTabViewModel : BaseTabViewModel
{
    /// <summary>
    /// 新規でインスタンスを作成できないように
    /// </summary>
    private CommunityTabViewModel()
    {
    }

    public static readonly string CommunityBoard = "掲示板";

    public static CommunityTabViewModel Create()
    {
        return new CommunityTabViewModel
        {
            Name = CommunityBoard,
        };
    }
}
