/*
 * Turns one PrintItemModel into the strings and flags that a print list entry displays, and keeps
 * the model and the owning PrintItemsViewModel alongside. The constructor derives every display
 * value once: the priority, the register and remind dates (remind shows NOTSET unless reminding is
 * on), a tag string cut to seven display units plus an ellipsis, the title or memo flattened and
 * cut to ten characters, the main photo's thumbnail under photoDir, and a multi-photo flag. These
 * values are not recomputed later, even when Model is replaced. Only Model, Priority, IsDelete and
 * DeleteCheckImg raise change notifications.
 */
using ParentsApp.Common;
using ParentsApp.Models.Print;
using System.Text.Json;

namespace ParentsApp.ViewModels
{
    /// <summary>
    /// プリントレイアウト用アイテム
    /// </summary>
    public class PrintLayoutItem : Base.ViewModelBase
    {
        /// <summary>
        /// 未設定
        /// </summary>
        private const string NOTSET = "未設定";
        /// <summary>
        /// タイトル･メモ未設定
        /// </summary>
        private const string TITLE_OR_MEMO_NOTSET = "タイトル･メモ未設定";
        /// <summary>
        /// カンマ
        /// </summary>
        private const string COMMA = ",";
        /// <summary>
        /// 水平方向の省略記号
        /// </summary>
        private const string HORIZONTAL_ELLIPSIS = "…";
        /// <summary>
        /// 水平方向の省略記号判定 タグ確認時の基準を決める引数
        /// </summary>
        private const int HORIZONTAL_ELLIPSIS_ADD_REF_VALUE = 7;
        /// <summary>
        /// タイトル・メモ 表示 文字数制限値
        /// </summary>
        private const int TITLE_OR_MEMO_DISPLAY_LIMIT = 10;

        /// <summary>
        /// 表示フラグ
        /// </summary>
        private bool isShow;

        /// <summary>
        /// 優先度
        /// </summary>
        private string priority;

        /// <summary>
        /// 登録日日付
        /// </summary>
        private string registerDate;

        /// <summary>
        /// 登録日ラベル
        /// </summary>
        private string registerDateLabel;

        /// <summary>
        /// リマインド設定日日付
        /// </summary>
        private string remindDate;

        /// <summary>
        /// リマインド日ラベル
        /// </summary>
        private string remindDateLabel;

        /// <summary>
        /// タグ
        /// </summary>
        private string tags;

        /// <summary>
        /// タイトルorメモ
        /// </summary>
        private string titleOrMemo;

        /// <summary>
        /// 区切りアイテムフラグ
        /// </summary>
        private bool isSeparateLabel;

        /// <summary>
        /// 区切りアイテムラベル
        /// </summary>
        private string separateLabel;

        /// <summary>
        /// サムネイル
        /// </summary>
        private string thumbnail;

        /// <summary>
        /// 写真複数存在フラグ
        /// </summary>
        private bool isPhotosIcon;

        /// <summary>
        /// 対象日が過去である
        /// </summary>
        private bool isPast;

        /// <summary>
        /// 削除フラグ
        /// </summary>
        private bool isDelete = false;

        /// <summary>
        /// 削除チェック画像
        /// </summary>
        private string deleteCheckImg;

        /// <summary>
        /// プリント情報
        /// </summary>
        private PrintItemModel model;


        /// <summary>
        /// インスタンス初期化
        /// </summary>
        /// <param name="model">プリント情報</param>
        /// <param name="viewModel">画面ViewModel</param>
        /// <param name="photoDir">サムネールフォルダ名</param>
        /// <param name="show">表示フラグ</param>
        public PrintLayoutItem(PrintItemModel model, PrintItemsViewModel viewModel, string photoDir, bool show = true)
        {
            // 優先度
            this.Priority = this.CheckPriority(model.Priority);
            // 登録日（ラベル）
            this.RegisterDateLabel = !string.IsNullOrEmpty(model.RegisterDateTime.ToString()) ? model.RegisterDateTime.ToString(Const.DATE_FORMAT_YYYYMM) : string.Empty;
            // 登録日
            this.RegisterDate = !string.IsNullOrEmpty(model.RegisterDateTime.ToString()) ? model.RegisterDateTime.ToString(Const.DATE_FORMAT_YYYY_MM_DD) : string.Empty;
            // 設定日時（ラベル）
            this.RemindDateLabel = !string.IsNullOrEmpty(model.RemindDateTime.ToString()) ? model.RemindDateTime.ToString(Const.DATE_FORMAT_YYYY_MM_DD) : NOTSET;
            // 設定日時
            this.RemindDate = model.IsRemind ? model.RemindDateTime.ToString(Const.DATE_FORMAT_YYYY_MM_DD) : NOTSET;
            // タグ
            this.Tags = this.CheckTags(model.Tags);
            // タイトルorメモ
            this.TitleOrMemo = this.CheckTitleOrMemo(model.Text);
            // サムネイル
            this.Thumbnail = model.Photos == null ? string.Empty : photoDir + CheckThumbnail(model.Photos);
            // 写真複数存在
            this.IsPhotosIcon = this.CheckPhotosIcon(model.Photos);
            // 表示フラグ
            this.IsShow = show;
            // プリント情報
            this.Model = model;
            // ViewModel
            this.ParentViewModel = viewModel;
        }

        /// <summary>
        /// 画面ViewModel
        /// </summary>
        public PrintItemsViewModel ParentViewModel { get; set; }

        /// <summary>
        /// プリント情報
        /// </summary>
        public PrintItemModel Model
        {
            get
            {
                return this.model;
            }
            set
            {
                this.model = value;
                // This notifies bindings of the new model, but the derived strings such as Tags
                // and TitleOrMemo stay as the constructor computed them.
                this.RaisePropertyChanged(() => this.Model);
            }
        }

        /// <summary>
        /// 表示フラグ
        /// </summary>
        public bool IsShow
        {
            get
            {
                return this.isShow;
            }
            set
            {
                // This setter raises no change notification, so a view bound to IsShow does not
                // see later assignments.
                this.isShow = value;
            }
        }

        /// <summary>
        /// 優先度
        /// </summary>
        public string Priority
        {
            get
            {
                return this.priority;
            }
            set
            {
                this.priority = value;
                this.RaisePropertyChanged(() => this.Priority);
            }
        }

        /// <summary>
        /// 登録日
        /// </summary>
        public string RegisterDate
        {
            get
            {
                return this.registerDate;
            }
            set
            {
                this.registerDate = value;
            }
        }

        /// <summary>
        /// 登録日ラベル
        /// </summary>
        public string RegisterDateLabel
        {
            get
            {
                return this.registerDateLabel;
            }
            set
            {
                this.registerDateLabel = value;
            }
        }

        /// <summary>
        /// リマインド日
        /// </summary>
        public string RemindDate
        {
            get
            {
                return this.remindDate;
            }
            set
            {
                this.remindDate = value;
            }
        }

        /// <summary>
        /// リマインド日ラベル
        /// </summary>
        public string RemindDateLabel
        {
            get
            {
                return this.remindDateLabel;
            }
            set
            {
                this.remindDateLabel = value;
            }
        }

        /// <summary>
        /// タグ
        /// </summary>
        public string Tags
        {
            get
            {
                return this.tags;
            }
            set
            {
                this.tags = value;
            }
        }

        /// <summary>
        /// タイトルorメモ
        /// </summary>
        public string TitleOrMemo
        {
            get
            {
                return this.titleOrMemo;
            }
            set
            {
                this.titleOrMemo = value;
            }
        }

        /// <summary>
        /// 区切りアイテムフラグ
        /// </summary>
        public bool IsSeparateLabel
        {
            get
            {
                return this.isSeparateLabel;
            }
            set
            {
                this.isSeparateLabel = value;
            }
        }

        /// <summary>
        /// 区切りアイテムラベル
        /// </summary>
        public string SeparateLabel
        {
            get
            {
                return separateLabel;
            }
            set
            {
                this.separateLabel = value;
            }
        }

        /// <summary>
        /// サムネイル
        /// </summary>
        public string Thumbnail
        {
            get
            {
                return this.thumbnail;
            }
            set
            {
                this.thumbnail = value;
            }
        }

        /// <summary>
        /// 写真複数存在
        /// </summary>
        public bool IsPhotosIcon
        {
            get
            {
                return this.isPhotosIcon;
            }
            set
            {
                this.isPhotosIcon = value;
            }
        }

        /// <summary>
        /// 対象日が過去である
        /// </summary>
        public bool IsPast
        {
            get
            {
                return this.isPast;
            }
            set
            {
                this.isPast = value;
            }
        }

        /// <summary>
        /// 削除フラグ
        /// </summary>
        public bool IsDelete
        {
            get
            {
                return this.isDelete;
            }
            set
            {
                this.isDelete = value;
                // This notifies the view of the delete flag only; DeleteCheckImg is not touched
                // here and has to be set separately.
                this.RaisePropertyChanged(() => this.IsDelete);
            }
        }

        /// <summary>
        /// 削除チェック画像
        /// </summary>
        public string DeleteCheckImg
        {
            get
            {
                return this.deleteCheckImg;
            }
            set
            {
                this.deleteCheckImg = value;
                this.RaisePropertyChanged(() => this.DeleteCheckImg);
            }
        }

        /// <summary>
        /// 優先度取得
        /// </summary>
        private string CheckPriority(int? num)
        {
            // Only a priority of exactly 1 maps to ACTIVE_PRIORITY; null and every other value,
            // such as 0 or 2, map to INACTIVE_PRIORITY.
            if (num == 1)
            {
                return Const.ACTIVE_PRIORITY;
            }
            else
            {
                return Const.INACTIVE_PRIORITY;
            }
        }

        /// <summary>
        /// タグチェック
        /// </summary>
        private string CheckTags(List<TagModel> models)
        {
            if (models == null || models.Count == 0)
            {
                return NOTSET;
            }
            List<string> tags = models.Select(x => x.Text).ToList();
            // Only the first tag's text is checked here, so a null or empty first text turns the
            // whole field into NOTSET even when later tags have text.
            if (tags.Count == 0 || string.IsNullOrEmpty(tags[0]))
            {
                return NOTSET;
            }
            // Puts a comma entry after every tag text and then removes the trailing one, so
            // [School, PTA] becomes [School, ",", PTA].
            List<string> setLines = new List<string>();
            foreach (var item in tags)
            {
                setLines.Add(item);
                setLines.Add(COMMA);
            }
            setLines.RemoveAt(setLines.Count - 1);
            // count is the number of display units emitted so far. Example: School and PTA give S,
            // c, h, o, o, l as units 1 to 6 and the comma as unit 7; P would be unit 8 and becomes
            // the ellipsis, so the result is "School,…".
            int count = 0;
            string tag = string.Empty;
            foreach (var item in setLines)
            {
                // The ellipsis is emitted inside the inner loops, and their break leaves only the
                // for loop; this check then stops the outer loop before the next item adds more
                // text.
                if (count > HORIZONTAL_ELLIPSIS_ADD_REF_VALUE)
                {
                    break;
                }
                // Comma separators, one-character tags and any tag whose own text contains a comma
                // each count as a single unit and are appended whole, so a tag like "a,b" uses one
                // unit.
                if (item.Contains(",") || item.Length == 1)
                {
                    count++;
                    // 水平方向の省略記号変更チェック
                    var resultElements = CheckElements(count, item);
                    tag += resultElements.tag;

                    if (resultElements.isBreak)
                    {
                        // 空白のタグならば水平方向の省略記号変更チェックを実行しているので、ここで終了
                        break;
                    }
                    else
                    {
                        continue;
                    }
                }
                else
                {
                    // Other tags are emitted character by character, so the cut can fall in the
                    // middle of a tag.
                    for (var i = 0; i < item.Length; i++)
                    {
                        // サロゲートペアであるかのチェック
                        if (char.IsHighSurrogate(item[i]) || char.IsLowSurrogate(item[i]))
                        {
                            count++;
                            var resultElements = CheckSurrogateElements(count, item, i);
                            tag += resultElements.tag;
                            if (resultElements.isBreak)
                            {
                                break;
                            }
                            // Steps past the second half of the pair, which is already copied, so
                            // that it is not counted as a unit of its own.
                            i++; // 追加インクリメントサロゲートペアの場合はインクリメント
                        }
                        else
                        {
                            count++;
                            // 水平方向の省略記号変更チェック
                            var resultElements = CheckElements(count, item[i].ToString());
                            tag += resultElements.tag;
                            if (resultElements.isBreak)
                            {
                                // 空白のタグならば水平方向の省略記号変更チェックを実行しているので、ここで終了
                                break;
                            }
                        }
                    }
                }
            }
            // An ellipsis appears whenever an eighth unit exists, even if that unit would be the
            // last one, so at most seven units plus … are shown.
            return tag;
        }

        /// <summary>
        /// タイトル・メモ 取得
        /// </summary>
        private string CheckTitleOrMemo(string titleOrMemo)
        {
            if (string.IsNullOrEmpty(titleOrMemo))
            {
                return TITLE_OR_MEMO_NOTSET;
            }
            // Line feeds become full-width spaces (U+3000) so that multi-line text shows on one
            // line; the length limit below counts these spaces.
            titleOrMemo = titleOrMemo.Replace("\n", "\u3000");
            // The cut is by UTF-16 length. A 12-character text keeps its first 10 characters and
            // gains three ASCII dots, 13 characters in all, while text of exactly 10 characters is
            // returned unchanged. This field uses "..." where the tag field uses "…".
            if (titleOrMemo.Length > TITLE_OR_MEMO_DISPLAY_LIMIT)
            {
                titleOrMemo = titleOrMemo.Substring(0, TITLE_OR_MEMO_DISPLAY_LIMIT) + "...";
                return titleOrMemo;
            }
            else
            {
                return titleOrMemo;
            }
        }

        /// <summary>
        /// サロゲートペア要素チェック
        /// </summary>
        (bool isBreak, string tag) CheckSurrogateElements(int count, string item, int index)
        {
            // Uses the same over-seven threshold as CheckElements, so both paths cut at the same
            // unit; past it, the pair is replaced by the ellipsis and the caller stops.
            if (count > HORIZONTAL_ELLIPSIS_ADD_REF_VALUE)
            {
                return (true, HORIZONTAL_ELLIPSIS);
            }
            else
            {
                // The characters at index and index + 1 are the two halves of the pair.
                char ch1 = item[index];
                char ch2 = item[index + 1];
                return (false, ch1.ToString() + ch2.ToString());
            }
        }

        /// <summary>
        /// 通常要素チェック
        /// </summary>
        (bool isBreak, string tag) CheckElements(int count, string item)
        {
            // The item is returned unchanged while count is at most 7; the eighth unit becomes …
            // with isBreak set, so the caller adds nothing more.
            if (count > HORIZONTAL_ELLIPSIS_ADD_REF_VALUE)
            {
                return (true, HORIZONTAL_ELLIPSIS);
            }
            else
            {
                return (false, item);
            }
        }

        /// <summary>
        /// サムネイル画像取得
        /// </summary>
        private string CheckThumbnail(List<PhotoModel> models)
        {
            if (models == null || models.Count == 0)
            {
                return string.Empty;
            }
            // Only the first photo flagged IsMainPhoto is used; a list with no main photo gives an
            // empty result.
            PhotoModel model = models.Where(x => x.IsMainPhoto == true).FirstOrDefault();
            if (model == null)
            {
                return string.Empty;
            }
            // The constructor prepends photoDir whenever Photos is non-null, so an empty result
            // here still leaves the bare directory string in Thumbnail.
            if (!string.IsNullOrEmpty(model.ThumbnailFileFullPath))
            {
                return model.ThumbnailFileFullPath;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 写真複数存在フラグ
        /// </summary>
        private bool CheckPhotosIcon(List<PhotoModel> models)
        {
            if (models == null || models.Count == 0)
            {
                return false;
            }
            // Every photo counts, main or not: the flag is true only for two or more photos, so a
            // single photo shows no multi-photo icon.
            return models.Count > 1 ? true : false;
        }
    }
}
