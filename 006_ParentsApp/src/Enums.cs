namespace ParentsApp
{
    /// <summary>
	/// カメラ指定
	/// </summary>
	public enum CameraOptions
    {
        /// <summary>
        /// リアカメラ
        /// </summary>
        Rear,

        /// <summary>
        /// フロントカメラ
        /// </summary>
        Front
    }

    /// <summary>
	/// 印刷Camera起動元画面値
	/// </summary>
	public enum PrintCameraTransitionSource
    {
        /// <summary>
        /// 人影印刷登録画面
        /// </summary>
        PrintRegistEditView,

        /// <summary>
        /// 人影印刷プレビュー画面
        /// </summary>
        PrintItemDetailView
    }
}
