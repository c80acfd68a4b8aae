/*
 * Wraps file and directory existence checks and deletes, and writes and clears a print temp folder
 * under the Documents path. Failures are reported to the Crashlytics service when one resolves,
 * and become false or null returns instead of exceptions.
 */
using Microsoft.Maui.Controls;
using ParentsApp.Services.Crashlytics;
using System;
using System.IO;

namespace ParentsApp.Common
{
    public class FileUtils
    {
        public FileUtils()
        {
        }

        // ---------- ファイル操作 ----------

        /// <summary>
        /// ファイル存在確認
        /// </summary>
        /// <param name="path">フルパスあるいは相対パス</param>
        public static bool IsFile(string path)
        {
            return File.Exists(path);
        }

        /// <summary>
        /// ディレクトリ存在確認
        /// </summary>
        /// <param name="path">フルパスあるいは相対パス</param>
        public static bool IsDirectory(string path)
        {
            return Directory.Exists(path);
        }

        /// <summary>
        /// ファイル削除
        /// </summary>
        /// <param name="path">フルパスあるいは相対パス</param>
        public static bool DeleteFile(string path)
        {
            // A missing file returns false before any delete is tried, so false means either
            // absent or failed.
            if (!IsFile(path))
            {
                return false;
            }
            try
            {
                File.Delete(path);
            }
            catch (Exception exception)
            {
                DependencyService.Resolve<ICrashlyticsService>()?.RecordException(exception);
                return false;
            }
            return true;
        }

        /// <summary>
        /// ディレクトリ削除
        /// </summary>
        /// <param name="path">フルパスあるいは相対パス</param>
        public static bool DeleteDirectory(string path)
        {
            if (!IsDirectory(path))
            {
                return false;
            }
            try
            {
                // Deletes recursively, removing all files and subfolders.
                Directory.Delete(path, true);
            }
            catch (Exception exception)
            {
                DependencyService.Resolve<ICrashlyticsService>()?.RecordException(exception);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 印刷テンポラリファイル削除
        /// </summary>
        public static bool DeletePrintTempDirectory()
        {
            // Removes the whole folder that WriteFileToPrintTempDirectory writes into.
            return DeleteDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), Const.CACHE_PATH_PICK_UP));
        }
        /// <summary>
        /// 印刷テンポラリファイル保存
        /// </summary>
        public static string WriteFileToPrintTempDirectory(string fileName, Byte[] bytes)
        {
            string path = string.Empty;
            try
            {
                string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), Const.CACHE_PATH_PICK_UP);
                path = Path.Combine(dir, fileName);
                // The folder is created on first use; an existing file of the same name is
                // overwritten.
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                File.WriteAllBytes(path, bytes);
            }
            catch (Exception exception)
            {
                DependencyService.Resolve<ICrashlyticsService>()?.RecordException(exception);
                // null signals failure; success returns the full path of the written file.
                return null;
            }
            return path;
        }
    }
}
