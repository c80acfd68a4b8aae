using ParentsApp;
using Tealium;

namespace ExampleApp.Droid
{
    /// <summary>
    /// Tealiumのインスタンスを用意します。作ったインスタンスは TealiumSettings から使われます。
    /// </summary>
    public static class TealiumHelper
    {
        /// <summary>
        /// 設定のアカウント、プロファイル、環境のTealiumインスタンスを返します。初回はインスタンスを作り、TealiumSettings.InstanceManager に設定します。
        /// </summary>
        /// <param name="application">アプリケーション</param>
        /// <returns>Tealiumインスタンス</returns>
        public static ITealium GetTealium(Android.App.Application application)
        {
            if (TealiumSettings.InstanceManager is not TealiumInstanceManager instanceManager)
            {
                instanceManager = new TealiumInstanceManager();
                TealiumSettings.InstanceManager = instanceManager;
            }
            return instanceManager.CreateInstance(new TealiumConfig(TealiumSettings.AccountName, TealiumSettings.ProfileName, TealiumSettings.Environment));
        }
    }
}
