/*
 * Helpers that report failure as a false result instead of throwing: reading a file's size,
 * finding the free space of the drive holding a folder, and telling whether an exception means the
 * disk is full.
 */
using System;
using System.IO;
using System.Linq;

namespace SELRODEX.Utilities.IO
{
    /// <summary>
    /// File and folder queries used by the database backup.
    /// </summary>
    internal static class FileAndPathUtils
    {
        /// <summary>
        /// Both codes are compared with the low 16 bits of an exception's HResult in IsDiskFull.
        /// </summary>
        private const int ErrorHandleDiskFull = 0x27;
        private const int ErrorDiskFull = 0x70;

        public static bool TryGetFileSize(string fileFullPath, out long fileBytes, out Exception ex)
        {
            // On failure fileBytes stays 0 and ex holds the caught exception.
            fileBytes = 0;
            ex = null;
            try
            {
                fileBytes = new FileInfo(fileFullPath).Length;
                return true;
            }
            catch (Exception e)
            {
                ex = e;
                return false;
            }
        }

        /// <summary>
        /// The free bytes of the drive (mount) that holds an existing folder.
        /// </summary>
        public static bool TryGetFreeBytesAvailable(string folderPath, out ulong freeBytesAvailable)
        {
            freeBytesAvailable = 0;
            try
            {
                var fullPath = Path.GetFullPath(folderPath);
                if (!Directory.Exists(fullPath))
                {
                    return false;
                }

                // The longest matching root wins: with roots "/" and "/mnt/data/", the path
                // "/mnt/data/x" resolves to "/mnt/data/". If no drive matches, First throws and
                // the method returns false.
                var drive = DriveInfo.GetDrives()
                    .Where(d => d.IsReady && fullPath.StartsWith(d.RootDirectory.FullName, StringComparison.OrdinalIgnoreCase))
                    .OrderByDescending(d => d.RootDirectory.FullName.Length)
                    .First();
                freeBytesAvailable = (ulong)drive.AvailableFreeSpace;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool IsDiskFull(Exception ex)
        {
            // The low 16 bits hold the error code, e.g. HResult 0x80070070 masked with 0xFFFF
            // gives 0x70.
            var errorCode = ex.HResult & 0xFFFF;
            return ex is IOException && (errorCode == ErrorDiskFull || errorCode == ErrorHandleDiskFull);
        }
    }
}
