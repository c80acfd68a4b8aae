using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using ParentsApp.ViewModels;

namespace ParentsApp.Models.Print
{
    /// <summary>
    /// Parameters for the print camera and image detail screens: where they were opened from, the
    /// photo or photos in play and the screen that gets the result.
    /// </summary>
    public class PrintCameraModel
    {
        /// <summary>起動元画面</summary>
        public PrintCameraTransitionSource PrintCameraTransitionSource { get; set; }

        /// <summary>表示・差し替え対象の写真のパス</summary>
        public string Photo { get; set; }

        /// <summary>撮影した写真のパス(起動元のリストがそのまま渡され、撮影結果が追加される)</summary>
        public List<string> Photos { get; set; }

        /// <summary>起動元で既に登録されている写真の枚数</summary>
        public int ExistPhotoCount { get; set; }

        /// <summary>撮り直しの結果を受け取る画像詳細画面</summary>
        public PrintImageDetailsViewModel PrintImageDetailsViewModel { get; set; }

        /// <summary>差し替え・削除の結果を受け取る登録・編集画面</summary>
        public PrintRegistEditViewModel PrintRegistEditViewModel { get; set; }
    }

    public class PhotoData
    {
        public string filePath;
        /// <summary>
        /// Defaults to 1, so a photo built without a ratio keeps full height.
        /// </summary>
        public float trimRatioY = 1;
    }

    public class PrintCameraResponse
    {
        /// <summary>
        /// When true, callers should not rely on model.
        /// </summary>
        public bool isCancelled;
        public PrintCameraModel model;
    }
}
