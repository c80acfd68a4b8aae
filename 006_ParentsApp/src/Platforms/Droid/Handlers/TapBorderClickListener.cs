/*
 * Android click listener that forwards each click on the attached view to the TapBorder given at
 * construction by calling its OnTap method.
 */
using System;
using Android.Views;

using ParentsApp.Controls;
using View = Android.Views.View;

namespace ParentsApp.Platforms.Droid.Handlers;

/// <summary>
/// タップボーダー用リスナー
/// </summary>
internal class TapBorderClickListener : Java.Lang.Object, View.IOnClickListener
{
    /// <summary>
    /// タップされたView
    /// </summary>
    private TapBorder view;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="view">タップされたView</param>
    public TapBorderClickListener(TapBorder view)
    {
        this.view = view;
    }

    void View.IOnClickListener.OnClick(View? v)
    {
        // A null control is accepted at construction, and clicks are then ignored.
        if (this.view != null)
        {
            this.view.OnTap();
        }
    }
}
