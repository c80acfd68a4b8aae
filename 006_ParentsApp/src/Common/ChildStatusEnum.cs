namespace ParentsApp.Common;

/// <summary>
/// こども情報会員ステータス
/// </summary>
public enum ChildStatusEnum
{
	/// <summary>
	/// 非連携会員
	/// </summary>
	NonLinkedMember = 1,

	/// <summary>
	/// 非会員
	/// </summary>
	NonMember = 2,

	/// <summary>
	/// 会員
	/// </summary>
	Member = 3
}
