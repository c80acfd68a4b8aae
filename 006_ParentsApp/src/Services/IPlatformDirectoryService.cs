/*
 * Resolves a platform-specific path for a named print-data directory.
 */
namespace ParentsApp.Services
{
    public interface IPlatformDirectoryService
    {
        string GetPrintDataDirPath(string dirName);
    }
}
