namespace ParentsApp.Common;

/// <summary>
/// スクロールステータス
/// </summary>
public enum ScrolledStatus
{
	/// <summary>
	/// Up
	/// </summary>
	Up = 0,

	/// <summary>
	/// Same
	/// </summary>
	Same = 1,

	/// <summary>
	/// Down
	/// </summary>
	Down = 2,

	/// <summary>
	/// TopEnd（ページの最上部まで戻った）
	/// </summary>
	TopEnd = 3
}
