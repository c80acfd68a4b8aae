namespace ParentsApp.ViewModels.News;

/// <summary>
/// コミュニティのお知らせの読み込み状態
/// </summary>
public class CommunityNewsLoadingInfo
{
}
