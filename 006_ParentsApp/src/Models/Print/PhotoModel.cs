using System;

namespace ParentsApp.Models.Print
{
    /// <summary>
    /// プリントの写真1枚の情報。パスは写真ディレクトリからの相対パス("/{プリントID}/{ファイル名}")で保存される。
    /// </summary>
    public class PhotoModel
    {
        /// <summary>写真ファイルのパス</summary>
        public string FileFullPath { get; set; }

        /// <summary>サムネイルファイルのパス(メイン写真のみ)</summary>
        public string ThumbnailFileFullPath { get; set; }

        /// <summary>メイン写真フラグ</summary>
        public bool IsMainPhoto { get; set; }

        /// <summary>登録日時</summary>
        public DateTime RegisterDateTime { get; set; }
    }
}
