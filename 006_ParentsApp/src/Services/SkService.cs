using System;
using System.IO;
using System.Threading.Tasks;
using ParentsApp.Common;
using SkiaSharp;

namespace ParentsApp.Services
{
    /// <summary>
    /// SkiaSharp による撮影画像の加工(回転、切り抜き)。加工した画像はプリントの一時フォルダに JPEG で保存し、そのパスを返す。
    /// </summary>
    public class SkService
    {
        private const int TRIMMING_QUALITY = 90;
        private const string JPEG_EXTENSION = ".jpg";

        /// <summary>
        /// 画像を angle 度(90度単位)回転し、scale 倍にして保存する
        /// </summary>
        /// <returns>保存したファイルのパス。失敗時は空文字または null</returns>
        public Task<string> RotateSave(int angle, byte[] imageData, float scale, int quality)
        {
            return Task.Run(() =>
            {
                using var source = SKBitmap.Decode(imageData);
                if (source == null)
                {
                    return string.Empty;
                }

                var width = (int)(source.Width * scale);
                var height = (int)(source.Height * scale);
                // 90度、270度の回転では幅と高さが入れ替わる
                var isSwapped = Math.Abs(angle % 180) == 90;
                using var rotated = new SKBitmap(isSwapped ? height : width, isSwapped ? width : height);
                using (var canvas = new SKCanvas(rotated))
                {
                    canvas.Translate(rotated.Width / 2f, rotated.Height / 2f);
                    canvas.RotateDegrees(angle);
                    canvas.DrawBitmap(source, new SKRect(-width / 2f, -height / 2f, width / 2f, height / 2f));
                }

                return Save(rotated, quality);
            });
        }

        /// <summary>
        /// 画像の中央を幅 trimRatioX、高さ trimRatioY の割合で切り抜いて保存する
        /// </summary>
        /// <returns>保存したファイルのパス。書き込み失敗時は null</returns>
        public Task<string> TrimmingImage(string filePath, float trimRatioX, float trimRatioY)
        {
            return Task.Run(() =>
            {
                using var source = SKBitmap.Decode(filePath) ?? throw new InvalidDataException(filePath);

                var width = (int)(source.Width * trimRatioX);
                var height = (int)(source.Height * trimRatioY);
                var left = (source.Width - width) / 2f;
                var top = (source.Height - height) / 2f;
                using var trimmed = new SKBitmap(width, height);
                using (var canvas = new SKCanvas(trimmed))
                {
                    canvas.DrawBitmap(source, new SKRect(left, top, left + width, top + height), new SKRect(0, 0, width, height));
                }

                return Save(trimmed, TRIMMING_QUALITY);
            });
        }

        private string Save(SKBitmap bitmap, int quality)
        {
            using var image = SKImage.FromBitmap(bitmap);
            using var data = image.Encode(SKEncodedImageFormat.Jpeg, quality);
            return FileUtils.WriteFileToPrintTempDirectory(Path.GetRandomFileName() + JPEG_EXTENSION, data.ToArray());
        }
    }
}
