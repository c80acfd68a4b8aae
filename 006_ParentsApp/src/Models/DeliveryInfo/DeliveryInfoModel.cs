using ParentsApp.Models.Types;
using System.Collections.Generic;

namespace ParentsApp.Models.DeliveryInfo
{
    // ユーザが入力した送付先情報を管理するモデル
    public class DeliveryInfoModel
    {
        // 郵便番号
        public string ZipCode { get; set; }

        // 都道府県以下を除いた住所
        public string Address { get; set; }

        // 都道府県番号
        public PrefectureType PrefectureCode { get; set; }

        // 興味・関心領域
        public List<InterestTypeModel> Interests { get; set; }

        // 子の情報
        public List<DeliveryInfoChildModel> Children { get; set; }
    }
}
