/*
 * Builds the per-parent directory where print data is kept and the fixed-width JSON file names
 * inside it. On iOS and Android the base is PrintData plus a parent serial, taken from settings in
 * no-auth mode or from the family key service otherwise; on other platforms the base is empty. The
 * platform directory service turns that relative path into the real print-data directory.
 * Subclasses call InitAsync with their own subfolder before using printDataPath.
 */
using ParentsApp.Services.AppCache;
using ParentsApp.Services.FamilyKey;
using ParentsApp.Services.Settings;
using ParentsApp.ViewModels.Base;
using System;
using System.Threading.Tasks;
using Microsoft.Maui.Graphics;
using System.IO;
using Microsoft.Maui.Controls;

namespace ParentsApp.Services.Print
{
    public abstract class AbstractPrintService
    {
        /// <summary>
        /// Null until InitAsync has completed; holds the platform path for this service's
        /// subfolder.
        /// </summary>
        protected string printDataPath;
        private const string DIRECTORY_NAME = "PrintData";
        private const string DIGIT = "000000";
        /// <summary>
        /// Expands to "{0}{1:000000}.json", so the number is zero-padded to at least six digits.
        /// </summary>
        private const string FORMAT_FILE_NAME = "{0}{1:" + DIGIT + "}.json";

        public async Task<string> GetBaseDirAsync()
        {
            if (ParentsApp.Common.DeviceUtils.IsIOS() || ParentsApp.Common.DeviceUtils.IsAndroid())
            {
                string parentSerial = null;
                var appCaceheService = ViewModelLocator.Resolve<IAppCacheService>();
                if (appCaceheService.IsNoAuth)
                {
                    parentSerial = ViewModelLocator.Resolve<ISettingsService>().NoAuthParentSerial;
                }
                else
                {
                    // In normal mode the serial comes from the family key service rather than
                    // settings.
                    var familyKeyInfo = await ViewModelLocator.Resolve<IFamilyKeyService>().PopFamilyKeyInfoAsync();
                    parentSerial = familyKeyInfo.ParentSerial;
                }
                // Path.Combine throws ArgumentNullException if parentSerial is null.
                return Path.Combine(DIRECTORY_NAME, parentSerial);
            }
            else
            {
                // Path.Combine skips an empty part, so callers on other platforms get just their
                // own relative folder.
                return string.Empty;
            }
        }

        public async Task<string> GetPrintBaseDirAsync()
        {
            var baseDirPath = await GetBaseDirAsync();
            var platformDirectoryService = DependencyService.Get<IPlatformDirectoryService>();
            return platformDirectoryService.GetPrintDataDirPath(baseDirPath);
        }

        public string GetFileName(string prefixFileName, int fileNum)
        {
            // For example, prefix "page" and 42 give "page000042.json"; 1234567 is not cut and
            // gives "page1234567.json".
            return string.Format(FORMAT_FILE_NAME, prefixFileName, fileNum);
        }

        protected async Task InitAsync(string relDir)
        {
            // Combines the parent base directory with the subclass folder before the platform
            // service resolves it.
            var dirPath = Path.Combine(await GetBaseDirAsync(), relDir);
            var platformDirectoryService = DependencyService.Get<IPlatformDirectoryService>();
            this.printDataPath = platformDirectoryService.GetPrintDataDirPath(dirPath);
        }
    }
}
