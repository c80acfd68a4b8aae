using System.Collections.Generic;

namespace ParentsApp.Models.Print
{
    /// <summary>
    /// プリント情報ファイル1つ分の内容。
    /// </summary>
    public class PrintInfoModel
    {
        /// <summary>プリント一覧</summary>
        public List<PrintItemModel> Prints { get; set; }
    }
}
