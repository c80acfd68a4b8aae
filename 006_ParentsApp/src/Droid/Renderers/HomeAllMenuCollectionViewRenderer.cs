/*
 * Android renderer for the home screen's all-menu collection view; it turns off the overscroll
 * effect on the native RecyclerView.
 */
using Android.Content;
using Microsoft.Maui.Controls.Compatibility.Platform.Android;
using ParentsApp.Controls;
using RViews = AndroidX.RecyclerView.Widget.RecyclerView;

namespace ParentsApp.Droid.Renderers
{
    /// <summary>
    /// ホーム画面 全コンテンツコレクションビューのレンダラークラスです。
    /// </summary>
    public class HomeAllMenuCollectionViewRenderer : CollectionViewRenderer
    {
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="context">コンテキスト</param>
        public HomeAllMenuCollectionViewRenderer(Context context) : base(context)
        {
        }

        /// <summary>
        /// ElementChangedイベントのオーバーライドしたメソッドです。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnElementChanged(Microsoft.Maui.Controls.Platform.ElementChangedEventArgs<Microsoft.Maui.Controls.ItemsView> e)
        {
            base.OnElementChanged(e);
            // The setting is applied only when the new element is a HomeAllMenuCollectionView;
            // when the element is detached, NewElement is null and nothing changes.
            if (e.NewElement is HomeAllMenuCollectionView)
            {
                var cv = GetCollectionView();
                if (cv != null)
                {
                    cv.OverScrollMode = Android.Views.OverScrollMode.Never;
                }
            }
        }

        /// <summary>
        /// コレクションビューを返します。
        /// </summary>
        /// <returns>コレクションビュー</returns>
        public RViews GetCollectionView()
        {
            // The renderer derives from RecyclerView, so it returns itself typed as that view.
            return this;
        }
    }
}
