/*
 * Lets the view model redraw this page's photograph or finished-product collection view on
 * request, since the constructor hands the view model this page as its refresh helper before
 * binding it.
 */
using ParentsApp.ViewModels;
using Microsoft.Maui.Controls;
using System.Runtime.CompilerServices;

namespace ParentsApp.Views;

/// <summary>
/// 印刷アイテム（オプション）画面
/// </summary>
public partial class PrintItemsView : ContentPage, IPrintItemsRefreshHelper
{
    #region ctors

    /// <summary>
    /// インスタンスを初期化します
    /// </summary>
    /// <param name="viewModel">ビューモデル</param>
    public PrintItemsView(PrintItemsViewModel viewModel)
    {
        InitializeComponent();

        viewModel.PrintItemsRefreshHelper = this;
        BindingContext = viewModel;
    }

    #endregion

    #region public methods

    /// <summary>
    /// コレクションの再表示処理（リフレッシュ処理）を行います
    /// </summary>
    public void Refresh(string groupKey)
    {
        // コレクションビューを再表示します
        MainThread.BeginInvokeOnMainThread(() => {
            // Any group key other than the two known ones gives null, so the call does nothing.
            var vw = groupKey switch {
                PrintItemGroupKeys.Photograph =>
                    photographPrintItemCollectionView,
                PrintItemGroupKeys.FinishedProduct =>
                    finishedProductPrintItemCollectionView,
                _ =>
                    null
            };

            if (vw != null) {
                // Clearing the template and then setting a new selector makes the view rebuild its
                // item visuals with freshly chosen templates.
                vw.ItemTemplate = null;
                vw.ItemTemplate = new PrintItemCollectionViewTemplateSelector();
            }
        });
    }

    #endregion
}
