using Mopups.Pages;

namespace ParentsApp.Controls;

/// <summary>
/// チュートリアル画面の基底（ポップアップ）。
/// 派生クラスは InitializeComponent の後に PageView / ViewGrid / LowerSafeArea を渡す。
/// </summary>
public class TutorialViewBase : PopupPage
{
    /// <summary>
    /// フェードアウト時間（呼出し元は 300 ミリ秒待ってから閉じる）
    /// </summary>
    private const uint FADE_TIME = 250;

    /// <summary>
    /// 暗く覆う領域
    /// </summary>
    protected Grid PageView { get; set; }

    /// <summary>
    /// チュートリアル全体（初期は非表示）
    /// </summary>
    protected Grid ViewGrid { get; set; }

    /// <summary>
    /// 下部のセーフエリアを覆う領域
    /// </summary>
    protected Grid LowerSafeArea { get; set; }

    /// <summary>
    /// チュートリアルを表示する
    /// </summary>
    public virtual void ShowTutorialView()
    {
        ViewGrid.Opacity = 1;
        ViewGrid.IsVisible = true;
    }

    /// <summary>
    /// チュートリアルをフェードアウトする
    /// </summary>
    public void FadeTutorialView()
    {
        ViewGrid.FadeTo(0, FADE_TIME);
    }

    /// <summary>
    /// 覆う領域の高さを親画面（タブを含む）の高さに合わせる
    /// </summary>
    /// <param name="height">高さ</param>
    public void SetViewHeight(double height)
    {
        PageView.HeightRequest = height;
    }

    /// <summary>
    /// 下部セーフエリアの高さを設定する。0 以下なら覆わない
    /// </summary>
    /// <param name="value">高さ</param>
    public virtual void SetLowerSafeArea(double value)
    {
        if (value <= 0)
        {
            LowerSafeArea.IsVisible = false;
        }
        else
        {
            LowerSafeArea.HeightRequest = value;
        }
    }
}
