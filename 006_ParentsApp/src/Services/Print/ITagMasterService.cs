using System.Collections.Generic;
using System.Threading.Tasks;
using ParentsApp.Models.Print;

namespace ParentsApp.Services.Print;

/// <summary>
/// タグマスタを番号付きファイルとして読み書きする。
/// </summary>
public interface ITagMasterService
{
    /// <summary>
    /// 一時ディレクトリにおしらせの情報ファイルを作成してデータを格納する。
    /// 作成したファイルの情報を取得する。
    /// </summary>
    (TagMasterModel model, bool isDeserializeSucceeded) LoadTagInfo(string dirPath, List<int> fileNumbers);

    /// <summary>
    /// 読み込み時に LoadTagInfo へ渡すファイル番号の一覧を返す。
    /// </summary>
    List<int> GetFileNumbers(string dirpath);

    Task<string> GetDirPathAsync();

    /// <summary>
    /// タグマスタを保存し、成功したかどうかを返す。
    /// </summary>
    Task<bool> SaveTagMasterData(TagMasterModel tagMasterModel, string dirPath);
}
