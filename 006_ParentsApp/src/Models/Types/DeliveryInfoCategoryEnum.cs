// 送付先情報更新のアンケート回答モード区分（enqueteReplyModeKubun）は SurveyCategoryType と同じ区分値
// （1：保護者向け案内、2：こども向け、3：プロフィール名）なので、その別名とする。
global using DeliveryInfoCategoryEnum = ParentsApp.Models.Types.SurveyCategoryType;
