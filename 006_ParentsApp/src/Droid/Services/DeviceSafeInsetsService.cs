namespace ParentsApp.Droid.Services
{
    /// <summary>
    /// セーフエリアサービス Androidの実装です。
    /// On Android the pages are laid out between the status bar and the navigation bar, so there is
    /// no safe area to keep clear and both sizes are 0.
    /// </summary>
    public class DeviceSafeInsetsService : ParentsApp.Services.IDeviceSafeInsetsService
    {
        public double GetSafeAreaTop()
        {
            return 0;
        }

        public double GetSafeAreaBottom()
        {
            return 0;
        }
    }
}
