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
	/// TopEnd（上端までスクロールした）
	/// </summary>
	TopEnd = 3
}
