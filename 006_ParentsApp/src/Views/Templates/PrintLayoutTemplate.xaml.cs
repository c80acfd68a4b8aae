/*
 * Handles taps and long taps on a print layout item. Each handler reads the PrintLayoutItem from
 * the tapped frame's BindingContext and passes the work to its parent view model, while a shared
 * flag blocks long taps during any handler's work.
 */
using ParentsApp.Controls;
using ParentsApp.ViewModels;

namespace ParentsApp.Views.Templates;

public partial class PrintLayoutTemplate : ContentView
{
    /// <summary>
    /// Stays true while either handler is awaiting, so LongTap does nothing during that time.
    /// </summary>
    bool isTapped;

    public PrintLayoutTemplate()
    {
        InitializeComponent();
    }

    /// <summary>
    /// ロングタップしたときの処理
    /// </summary>
    private async void LongTap(object sender, EventArgs e)
    {
        if (isTapped == false)
        {
            isTapped = true;

            // sender の LongTapFrame の BindingContext を取得
            var item = (((sender as LongTapFrame)!.BindingContext as PrintLayoutItem))!;
            // Opens the delete view only when it is not already open.
            if (!item.ParentViewModel.IsDeleteView)
            {
                 // 削除画面を開く
                 var id = item.Model.Id;
                 await item.ParentViewModel.LongTapOpenPrintDeleteViewAsync(id);

                 // Holds the flag for another second so that repeated long taps during the
                 // animation are ignored.
                 await Task.Delay(1000); // アニメーションの待機
            }

            isTapped = false;
        }
    }

    /// <summary>
    /// タップしたときの処理
    /// </summary>
    private async void Clicked(object sender, EventArgs e)
    {
        // Sets the flag without checking it, so a long tap is blocked while printing runs.
        isTapped = true;

        // sender の LongTapFrame の BindingContext を取得
        var item = (((sender as LongTapFrame)!.BindingContext as PrintLayoutItem))!;
        await item.ParentViewModel.PrintItemAsync(item);

        await Task.Delay(1000); // アニメーションの待機

        isTapped = false;
    }
}
