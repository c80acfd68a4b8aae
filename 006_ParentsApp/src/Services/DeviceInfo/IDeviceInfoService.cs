namespace ParentsApp.Services.DeviceInfo
{
	/// <summary>
	/// GetOsVersionSplitPeriod splits the version at periods. For example, "17.4.1" with index 1
	/// gives "4".
	/// </summary>
	public interface IDeviceInfoService
	{
		/// <summary>
		/// OSのバージョン情報を取得する
		/// </summary>
		/// <returns>OS情報</returns>
		string GetOsVersion();

		/// <summary>
		/// OSのバージョン情報を指定してスプリットする
		/// </summary>
		/// <returns>OS情報の値</returns>
		string GetOsVersionSplitPeriod(int index);

		/// <summary>
		/// Android 13(API 33)以上かどうか
		/// </summary>
		/// <returns>Android 13(API 33)以上の場合はtrue。Android 13(API 33)以下の場合はfalse。</returns>
		bool IsAndroidApiLevel33OrUpper();
	}
}
