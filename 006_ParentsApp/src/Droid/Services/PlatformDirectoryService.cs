/*
 * Returns a named folder beside the app's documents folder, creating it if needed, or an empty
 * string if that fails.
 */
using System;
using System.IO;


namespace ParentsApp.Droid.Services
{
    public class PlatformDirectoryService : ParentsApp.Services.IPlatformDirectoryService
    {
        public string GetPrintDataDirPath(string dirName)
        {
            try
            {
                // Removing "/Documents" moves up one level, so "<base>/Documents" with "print"
                // gives "<base>/print".
                string dstDir = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments).Replace("/Documents", string.Empty), dirName);
                if (!Directory.Exists(dstDir))
                {
                    Directory.CreateDirectory(dstDir);
                }
                return dstDir;
            }
            catch (System.IO.IOException ex)
            {
                return string.Empty;
            }
            catch (System.Exception ex)
            {
                return string.Empty;
            }
        }
    }
}
