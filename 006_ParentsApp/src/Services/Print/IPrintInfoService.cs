/*
 * Contract for stored print-item data: locating directories, listing numbered files in a
 * directory, loading or sorting the info built from those files, saving it back, searching by tag
 * or by title and memo words, and deleting by one id or a list. Load and sort return a tuple that
 * also reports whether deserialization succeeded and whether a file was restored, so callers
 * should check those flags as well as the model.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ParentsApp.Models.Print;
using ParentsApp.Services.Settings;

namespace ParentsApp.Services.Print;

public interface IPrintInfoService
{
    /// <summary>
    /// 一時ディレクトリにおしらせの情報ファイルを作成してデータを格納する。
    /// 作成したファイルの情報を取得する。
    /// </summary>
    (PrintInfoModel printInfo, bool isDeserializeSucceeded, bool isRestoredFile) LoadPrintInfo(string dirPath, List<int> fileNumbers);

    (PrintInfoModel PrintInfo, bool isDeserializeSucceeded, bool isRestoredFile) SortPrintInfo(
        string dirPath,
        List<int> fileNumbers,
        PrintInfoService.SortType type = PrintInfoService.SortType.None);

    /// <summary>
    /// 登録日ーソート - 魔法のフォルダーのDeleteDateを基準にデータをソートする
    /// </summary>
    List<PrintItemModel> SortRegistrationDate(List<PrintItemModel> prints);

    /// <summary>
    /// リマインダー設定日ーソート - 印刷物登録で登録したリマインダーを基準としてデータをソートする
    /// </summary>
    List<PrintItemModel> SortReminder(List<PrintItemModel> prints);

    void SavePrintInfoData(PrintInfoModel model, string dirPath);

    List<int> GetFileNumbers(string dirpath);

    Task<string> GetDirPathAsync();

    Task<string> GetBaseDirPathAsync();

    Task<SearchPrintItemResultModel> SearchPrintInfoByTag(string dirPath, PrintSearchByTagRequestModel requestModel);

    Task<SearchPrintItemResultModel> SearchPrintInfoByTitleMemo(string dirPath, List<string> searchWords);

    Task<string> GetPhotoDirPathAsync();

    Task<PrintInfoDeleteResult> DeletePrintInfoAsync(int printInfoId);

    Task<PrintInfoDeleteResult> DeletePrintInfoAsync(List<int> printInfoIds);
}
