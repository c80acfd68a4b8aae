using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;
using ParentsApp.Common;
using ParentsApp.Helpers;
using ParentsApp.Models.Print;
using ParentsApp.Services.LocalPush;

namespace ParentsApp.Services.Print
{
    /// <summary>
    /// プリント情報サービス。プリント情報は保存のたびに次の番号のファイル(printNNNNNN.json)へ書き、
    /// 直前の1世代をバックアップとして残す。最新のファイルが壊れていればバックアップから復元する。
    /// </summary>
    public class PrintInfoService : AbstractPrintService, IPrintInfoService
    {
        /// <summary>
        /// プリント情報の並び順
        /// </summary>
        public enum SortType
        {
            /// <summary>ファイルの順のまま</summary>
            None,

            /// <summary>登録日順</summary>
            Date,

            /// <summary>リマインダー順</summary>
            Remind,
        }

        private const string PRINT_INFO_DIRECTORY = "PrintInfo";
        private const string PHOTO_DIRECTORY = "Photo";
        private const string PRINT_INFO_FILE_PREFIX = "print";

        /// <summary>
        /// 保存時に残すファイルの数(最新とバックアップ1世代)
        /// </summary>
        internal const int KEEP_FILE_COUNT = 2;

        public (PrintInfoModel printInfo, bool isDeserializeSucceeded, bool isRestoredFile) LoadPrintInfo(string dirPath, List<int> fileNumbers)
        {
            var result = LoadNewestFile<PrintInfoModel>(dirPath, fileNumbers, n => GetFileName(PRINT_INFO_FILE_PREFIX, n));
            var model = result.model ?? new PrintInfoModel();
            model.Prints ??= new List<PrintItemModel>();
            return (model, result.isDeserializeSucceeded, result.isRestoredFile);
        }

        public (PrintInfoModel PrintInfo, bool isDeserializeSucceeded, bool isRestoredFile) SortPrintInfo(
            string dirPath,
            List<int> fileNumbers,
            SortType type = SortType.None)
        {
            var result = LoadPrintInfo(dirPath, fileNumbers);
            if (type == SortType.Date)
            {
                result.printInfo.Prints = SortRegistrationDate(result.printInfo.Prints);
            }
            else if (type == SortType.Remind)
            {
                result.printInfo.Prints = SortReminder(result.printInfo.Prints);
            }

            return result;
        }

        /// <summary>
        /// 登録日の新しい順に並べた新しいリストを返す
        /// </summary>
        public List<PrintItemModel> SortRegistrationDate(List<PrintItemModel> prints)
        {
            return prints
                .OrderByDescending(x => x.RegisterDateTime)
                .ThenByDescending(x => x.Id)
                .ToList();
        }

        /// <summary>
        /// リマインダー設定ありを先に、リマインダー日時の新しい順に並べた新しいリストを返す。設定なしは登録日の新しい順で後ろに続く
        /// </summary>
        public List<PrintItemModel> SortReminder(List<PrintItemModel> prints)
        {
            return prints
                .OrderByDescending(x => x.IsRemind)
                .ThenByDescending(x => x.IsRemind ? x.RemindDateTime : x.RegisterDateTime)
                .ThenByDescending(x => x.Id)
                .ToList();
        }

        public void SavePrintInfoData(PrintInfoModel model, string dirPath)
        {
            SaveNextFile(model, dirPath, PRINT_INFO_FILE_PREFIX, n => GetFileName(PRINT_INFO_FILE_PREFIX, n));
        }

        public List<int> GetFileNumbers(string dirpath)
        {
            return FindFileNumbers(dirpath, PRINT_INFO_FILE_PREFIX);
        }

        public async Task<string> GetDirPathAsync()
        {
            await InitAsync(PRINT_INFO_DIRECTORY);
            return printDataPath;
        }

        public Task<string> GetBaseDirPathAsync()
        {
            return GetPrintBaseDirAsync();
        }

        public async Task<string> GetPhotoDirPathAsync()
        {
            await InitAsync(PHOTO_DIRECTORY);
            return printDataPath;
        }

        public Task<SearchPrintItemResultModel> SearchPrintInfoByTag(string dirPath, PrintSearchByTagRequestModel requestModel)
        {
            return Task.FromResult(Search(dirPath, Const.PRINT_INFO_ERROR_0001, Const.PRINT_INFO_ERROR_0002, item =>
            {
                if (requestModel.IsSearchPriority && item.Priority != requestModel.Priority)
                {
                    return false;
                }

                if (!requestModel.IsSearchTag)
                {
                    return true;
                }

                // タグの指定がない場合は「タグなし」の検索
                if (requestModel.TagIds == null || requestModel.TagIds.Count == 0)
                {
                    return item.Tags == null || item.Tags.Count == 0;
                }

                return item.Tags != null && item.Tags.Any(x => requestModel.TagIds.Contains(x.Id));
            }));
        }

        public Task<SearchPrintItemResultModel> SearchPrintInfoByTitleMemo(string dirPath, List<string> searchWords)
        {
            // すべての検索語を含むプリントが対象
            return Task.FromResult(Search(dirPath, Const.PRINT_INFO_ERROR_0003, Const.PRINT_INFO_ERROR_0004, item =>
                !string.IsNullOrEmpty(item.Text)
                && searchWords.All(word => item.Text.Contains(word, StringComparison.OrdinalIgnoreCase))));
        }

        public Task<PrintInfoDeleteResult> DeletePrintInfoAsync(int printInfoId)
        {
            return DeletePrintInfoAsync(new List<int> { printInfoId });
        }

        public async Task<PrintInfoDeleteResult> DeletePrintInfoAsync(List<int> printInfoIds)
        {
            var dirPath = await GetDirPathAsync();
            if (string.IsNullOrEmpty(dirPath))
            {
                return new PrintInfoDeleteResult { IsOk = false, ErrorCode = Const.PRINTINFO_DELETE_ERROR_01 };
            }

            var loadData = LoadPrintInfo(dirPath, GetFileNumbers(dirPath));
            if (!loadData.isDeserializeSucceeded)
            {
                return new PrintInfoDeleteResult { IsOk = false, ErrorCode = Const.PRINTINFO_DELETE_ERROR_02 };
            }

            try
            {
                loadData.printInfo.Prints.RemoveAll(x => printInfoIds.Contains(x.Id));
                SavePrintInfoData(loadData.printInfo, dirPath);
            }
            catch (Exception)
            {
                return new PrintInfoDeleteResult { IsOk = false, ErrorCode = Const.PRINTINFO_DELETE_ERROR_03 };
            }

            // 削除したプリントのリマインダーを取り消す
            var localPushService = DependencyService.Get<ILocalPushService>();
            foreach (var id in printInfoIds)
            {
                localPushService?.CancelLocalRichPush(id);
            }

            // 写真はプリントごとのフォルダ("{写真ディレクトリ}/{プリントID}")にまとめて保存されている
            try
            {
                var photoDirPath = await GetPhotoDirPathAsync();
                foreach (var id in printInfoIds)
                {
                    var photoSubDirPath = Path.Combine(photoDirPath, id.ToString());
                    if (!string.IsNullOrEmpty(photoDirPath) && Directory.Exists(photoSubDirPath))
                    {
                        Directory.Delete(photoSubDirPath, true);
                    }
                }
            }
            catch (Exception)
            {
                return new PrintInfoDeleteResult { IsOk = false, ErrorCode = Const.PRINTINFO_DELETE_ERROR_04 };
            }

            return new PrintInfoDeleteResult { IsOk = true };
        }

        private SearchPrintItemResultModel Search(string dirPath, string dirErrorCode, string loadErrorCode, Func<PrintItemModel, bool> predicate)
        {
            if (string.IsNullOrEmpty(dirPath))
            {
                return new SearchPrintItemResultModel { IsSuccess = false, ErrorCode = dirErrorCode };
            }

            var loadData = LoadPrintInfo(dirPath, GetFileNumbers(dirPath));
            if (!loadData.isDeserializeSucceeded)
            {
                return new SearchPrintItemResultModel { IsSuccess = false, ErrorCode = loadErrorCode };
            }

            return new SearchPrintItemResultModel
            {
                IsSuccess = true,
                ResultDetails = loadData.printInfo.Prints.Where(predicate).ToList(),
            };
        }

        /// <summary>
        /// dirPath 内の「prefix + 番号.json」のファイル番号を昇順で返す。ファイルがなければ null
        /// </summary>
        internal static List<int> FindFileNumbers(string dirPath, string prefix)
        {
            if (string.IsNullOrEmpty(dirPath) || !Directory.Exists(dirPath))
            {
                return null;
            }

            var pattern = new Regex("^" + Regex.Escape(prefix) + "(\\d+)\\.json$");
            var numbers = Directory.GetFiles(dirPath)
                .Select(x => pattern.Match(Path.GetFileName(x)))
                .Where(x => x.Success)
                .Select(x => int.Parse(x.Groups[1].Value))
                .OrderBy(x => x)
                .ToList();

            return numbers.Count == 0 ? null : numbers;
        }

        /// <summary>
        /// 番号の大きいファイルから順に読み込み、最初に読めたものを返す。
        /// それより新しいファイルは壊れているので削除し、復元したことを返す。ファイルがなければ null で成功を返す
        /// </summary>
        internal static (T model, bool isDeserializeSucceeded, bool isRestoredFile) LoadNewestFile<T>(
            string dirPath, List<int> fileNumbers, Func<int, string> fileName) where T : class
        {
            if (fileNumbers == null || fileNumbers.Count == 0)
            {
                return (null, true, false);
            }

            var brokenFiles = new List<string>();
            foreach (var number in fileNumbers.OrderByDescending(x => x))
            {
                var filePath = Path.Combine(dirPath, fileName(number));
                T model = null;
                try
                {
                    model = JsonHelper.DeserializeFromJson<T>(File.ReadAllText(filePath));
                }
                catch (Exception)
                {
                    model = null;
                }

                if (model == null)
                {
                    brokenFiles.Add(filePath);
                    continue;
                }

                foreach (var brokenFile in brokenFiles)
                {
                    FileUtils.DeleteFile(brokenFile);
                }

                return (model, true, brokenFiles.Count > 0);
            }

            return (null, false, false);
        }

        /// <summary>
        /// model を次の番号のファイルに書き、古いファイルはバックアップ1世代を残して削除する
        /// </summary>
        internal static void SaveNextFile(object model, string dirPath, string prefix, Func<int, string> fileName)
        {
            Directory.CreateDirectory(dirPath);
            var fileNumbers = FindFileNumbers(dirPath, prefix) ?? new List<int>();
            var nextNumber = fileNumbers.Count == 0 ? 1 : fileNumbers.Max() + 1;

            File.WriteAllText(Path.Combine(dirPath, fileName(nextNumber)), JsonHelper.SerializeToJson(model));

            fileNumbers.Add(nextNumber);
            foreach (var oldNumber in fileNumbers.OrderByDescending(x => x).Skip(KEEP_FILE_COUNT))
            {
                FileUtils.DeleteFile(Path.Combine(dirPath, fileName(oldNumber)));
            }
        }
    }
}
