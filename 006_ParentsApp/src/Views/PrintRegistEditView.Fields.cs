/*
 * Declares static state for this partial page class, shared by all of its instances.
 */
using Microsoft.Maui.Controls;

namespace ParentsApp.Views
{
    public partial class PrintRegistEditView : ContentPage
    {
        /// <summary>
        /// カルーセルのマージン(左右の合計値)
        /// </summary>
        private static readonly double MARGIN_CAROUSEL = 24.0;
        /// <summary>
        /// Starts false and, being static, keeps its value across page instances for the process
        /// lifetime.
        /// </summary>
        private static bool isViewModelInitializedForAndroid = false;
    }
}
