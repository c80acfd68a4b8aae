using ParentsApp.Models.Types;

namespace ParentsApp.Models.DeliveryInfo
{
    // 子の情報に関するモデル
    public class DeliveryInfoChildModel
    {
        // シリアル（送付先情報編集画面で子の編集が行われたタイミングでのみ設定）
        public int Serial { get; set; }

        // ニックネーム
        public string NickName { get; set; }

        // 学年
        public SchoolYearType SchoolYearType { get; set; }

        // コース形態
        public StyleType StyleType { get; set; }

        // 会員番号
        public string MembershipNumber { get; set; }

        // パスワード
        public string Password { get; set; }
    }
}
