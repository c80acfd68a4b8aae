namespace ParentsApp.Services.Camera
{
    /// <summary>
    /// カメラサービス　パラメータ
    /// </summary>
    public class CameraServiceParam
    {
        /// <summary>
        /// 座標変更
        /// </summary>
        public delegate void AngleCallback(double angle);
    }
}
