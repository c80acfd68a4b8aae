namespace ParentsApp.Controls;

/// <summary>
/// ホーム画面のスクロールビュー。プラットフォームのハンドラーが ScrollTo と SetScrollEnabled を差し替える。
/// </summary>
public class CustomScrollView : ScrollView
{
    /// <summary>
    /// 指定座標（x, y）へ指定時間（ミリ秒）でスクロールする。ハンドラーがない間はその場で位置を移す。
    /// </summary>
    public Action<double, double, int> ScrollTo { get; set; }

    /// <summary>
    /// スクロールの可否を切り替える。ハンドラーが設定する。
    /// </summary>
    public Action<bool> SetScrollEnabled { get; set; }

    public CustomScrollView()
    {
        ScrollTo = (x, y, duration) => SetScrolledPosition(x, y);
    }

    /// <summary>
    /// 縦のスクロール位置を移す。
    /// </summary>
    public void SetScrollPosY(int y)
    {
        SetScrolledPosition(ScrollX, y);
    }
}
