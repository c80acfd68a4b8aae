using System.Diagnostics.CodeAnalysis;

namespace ParentsApp.Models.Print
{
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
