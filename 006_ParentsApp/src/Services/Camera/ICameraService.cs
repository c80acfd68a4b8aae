namespace ParentsApp.Services.Camera;

/// <summary>
/// The permission methods apply to Android only. IsAllowed and IsDenied report different buttons
/// and are not negations of each other. StartMonitoringAngle starts only when monitoring is not
/// already running, so a second call keeps the first callback.
/// </summary>
public interface ICameraService
{
    /// <summary>
    /// カメラアプリの使用許可状況 ("使用許可" ボタン押下済みか)
    /// </summary>
    /// <remarks>android専用</remarks>
    /// <returns>
    /// true : 使用可
    /// false : 使用不可
    /// </returns>
    public bool IsAllowedCameraAccess();

    /// <summary>
    /// カメラアプリの使用拒否状況 ("アプリ利用時のみ" ボタン押下済みか)
    /// </summary>
    /// <remarks>android専用</remarks>
    /// <returns>
    /// true : 使用不可
    /// false : 使用可
    /// </returns>
    public bool IsDeniedCameraAccess();

    /// <summary>
    /// カメラアプリの設定を開く
    /// </summary>
    /// <remarks>android専用</remarks>
    public void OpenCameraPermissionSettings();

    /// <summary>
    /// モニタリング状態であるかどうか
    /// </summary>
    /// <returns>monitoring: true, not monitoring: false</returns>
    bool IsMonitoringAngle();

    /// <summary>
    /// 角度をモニタリング開始する
    /// </summary>
    /// <remarks>monitoringされていない場合のみ開始</remarks>
    /// <param name="callback">角度によって起動するコールバック</param>
    void StartMonitoringAngle(CameraServiceParam.AngleCallback? callback);

    /// <summary>
    /// 角度をモニタリング終了する
    /// </summary>
    void StopMonitoringAngle();

    /// <summary>
    /// カメラ使用のパーミッション要求
    /// </summary>
    /// <remarks>android専用<br></br>
    /// カメラアプリで「許可」ボタンをタッチしていない場合はtrue<br></br>
    /// (「このアプリの使用時のみ許可」を押した場合はここを通らない)</remarks>
    void RequireCameraPermissionAfterProcess();
}
