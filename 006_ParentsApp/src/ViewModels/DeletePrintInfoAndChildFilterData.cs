/*
 * Holds data passed between screens. DeletePrintInfo bundles the source PrintItemsViewModel, a
 * flag for register (true) or edit, and an optional id; all three are set once in the constructor
 * and are read-only afterwards. ChildFilterData extends the child selection entry with a not-set
 * flag, starts out selected, and counts as equal only when the base comparison and the not-set
 * flag both match.
 */
using ParentsApp.Models;
using ParentsApp.Models.Print;
using System.Runtime.Serialization.Json;
using System.Text.Encodings.Web;
using System.Text.Json;


namespace ParentsApp.ViewModels
{
    /// <summary>
    /// サブ画面遷移用
    /// </summary>
    public class DeletePrintInfo
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="model">PrintItemsViewModel型</param>
        /// <param name="register">登録か編集か（登録の場合はtrue）</param>
        public DeletePrintInfo(PrintItemsViewModel model, bool register, int? id)
        {
            TransitionSource = model;
            IsRegister = register;
            Id = id;
        }
        /// <summary>
        /// 遷移元情報用プロパティ
        /// </summary>
        public PrintItemsViewModel TransitionSource { get; private set; }
        /// <summary>
        /// IDのプロパティ
        /// </summary>
        public int? Id { get; private set; }
        /// <summary>
        /// 登録か編集のプロパティ
        /// </summary>
        public bool IsRegister { get; private set; }
    }

    public class ChildFilterData : PrintRegistEditViewModel.ChildSelectData
    {
        public bool IsNotSet { get; set; }

        public ChildFilterData()
        {
            IsSelected = true;
        }
        public override bool Equals(object? obj)
        {
            var target = obj as ChildFilterData;

            // Objects that are not ChildFilterData, including a plain ChildSelectData, never
            // compare equal to a filter entry.
            if (target == null) { return false; }

            // Both the inherited fields and IsNotSet must match.
            return base.Equals(target) && this.IsNotSet == target.IsNotSet;
        }
    }
}
