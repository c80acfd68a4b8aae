using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ParentsApp.Common;
using ParentsApp.Models.Print;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.Services.Print
{
    /// <summary>
    /// タグマスタサービス。タグマスタはプリント情報と同じく番号付きファイル(tagNNNNNN.json)に保存する。
    /// 保存時に新しいタグへIDを採番し、変更後の名前と削除をすべてのプリントへ反映する。
    /// </summary>
    public class TagMasterService : AbstractPrintService, ITagMasterService
    {
        private const string TAG_MASTER_DIRECTORY = "TagMaster";
        private const string TAG_MASTER_FILE_PREFIX = "tag";

        public (TagMasterModel model, bool isDeserializeSucceeded) LoadTagInfo(string dirPath, List<int> fileNumbers)
        {
            var result = PrintInfoService.LoadNewestFile<TagMasterModel>(dirPath, fileNumbers, n => GetFileName(TAG_MASTER_FILE_PREFIX, n));
            var model = result.model ?? new TagMasterModel();
            model.Tags ??= new List<TagModel>();
            return (model, result.isDeserializeSucceeded);
        }

        public List<int> GetFileNumbers(string dirpath)
        {
            return PrintInfoService.FindFileNumbers(dirpath, TAG_MASTER_FILE_PREFIX);
        }

        public async Task<string> GetDirPathAsync()
        {
            await InitAsync(TAG_MASTER_DIRECTORY);
            return printDataPath;
        }

        public async Task<bool> SaveTagMasterData(TagMasterModel tagMasterModel, string dirPath)
        {
            try
            {
                // 新しいタグは保存済みのIDと重ならない番号を採番する
                var savedTags = LoadTagInfo(dirPath, GetFileNumbers(dirPath)).model.Tags;
                var nextId = savedTags.Concat(tagMasterModel.Tags).Select(x => x.Id).DefaultIfEmpty(0).Max() + 1;
                foreach (var tag in tagMasterModel.Tags.Where(x => x.Id == Const.ADD_PRINT_TAG_ID))
                {
                    tag.Id = nextId++;
                }

                PrintInfoService.SaveNextFile(tagMasterModel, dirPath, TAG_MASTER_FILE_PREFIX, n => GetFileName(TAG_MASTER_FILE_PREFIX, n));

                await ReflectTagsToPrintsAsync(tagMasterModel);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// プリントのタグをタグマスタに合わせる(名前の変更を反映し、マスタにないタグを外す)
        /// </summary>
        private async Task ReflectTagsToPrintsAsync(TagMasterModel tagMasterModel)
        {
            var printInfoService = ViewModelLocator.Resolve<IPrintInfoService>();
            var printDirPath = await printInfoService.GetDirPathAsync();
            var fileNumbers = printInfoService.GetFileNumbers(printDirPath);
            if (fileNumbers == null)
            {
                return;
            }

            var printInfo = printInfoService.LoadPrintInfo(printDirPath, fileNumbers);
            if (!printInfo.isDeserializeSucceeded)
            {
                throw new InvalidOperationException();
            }

            var masterTags = tagMasterModel.Tags.ToDictionary(x => x.Id, x => x.Text);
            var isChanged = false;
            foreach (var print in printInfo.printInfo.Prints.Where(x => x.Tags != null))
            {
                isChanged |= print.Tags.RemoveAll(x => !masterTags.ContainsKey(x.Id)) > 0;
                foreach (var tag in print.Tags.Where(x => masterTags[x.Id] != x.Text))
                {
                    tag.Text = masterTags[tag.Id];
                    isChanged = true;
                }
            }

            if (isChanged)
            {
                printInfoService.SavePrintInfoData(printInfo.printInfo, printDirPath);
            }
        }
    }
}
