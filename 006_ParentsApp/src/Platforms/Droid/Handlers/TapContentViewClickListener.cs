/*
 * Android click listener that forwards each click on the attached view to the TapContentView given
 * at construction by calling its OnTap method.
 */
using System;
using Android.Views;

using ParentsApp.Controls;
using View = Android.Views.View;

namespace ParentsApp.Platforms.Droid.Handlers;

/// <summary>
/// タップされた時の処理を制御するリスナー
/// </summary>
internal class TapContentViewClickListener : Java.Lang.Object, View.IOnClickListener
{
    /// <summary>
    /// タップされたView
    /// </summary>
    private TapContentView view;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="view">タップされたView</param>
    public TapContentViewClickListener(TapContentView view)
    {
        this.view = view;
    }

    void View.IOnClickListener.OnClick(View? v)
    {
        // A null control is accepted at construction, and clicks are then ignored rather than
        // throwing.
        if (this.view != null)
        {
            this.view.OnTap();
        }
    }
}
